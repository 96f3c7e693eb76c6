/*
 * Answers the standard Web API verbs with fixed data: both GETs return constant strings, while
 * POST, PUT and DELETE discard their input and reply 204.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace BelroVan
{
    public class ValuesController : ApiController
    {
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }

        public string Get(int id)
        {
            return "value";
        }

        public void Post([FromBody]string value)
        {
        }

        public void Put(int id, [FromBody]string value)
        {
        }

        public void Delete(int id)
        {
        }
    }
}
