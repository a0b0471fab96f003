// Stand-in for the Firebase realtime database: the whole database is one JSON file on this machine.
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        private readonly string file;

        public FirebaseDatabase(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// The value stored at a path such as "lotterydrawresultwnb/2026-12-12", or null where
        /// nothing is stored. The file is read on each call, as a live database would answer.
        /// </summary>
        public Task<JToken> GetValueAsync(string path)
        {
            return Task.Run(() =>
            {
                JToken node = JToken.Parse(File.ReadAllText(file));
                foreach (var child in path.Split('/'))
                {
                    node = (node as JObject)?[child];
                }
                return node;
            });
        }
    }
}
