/*
 * Posts the app key, secret and token as a form to an OpenApi URL and turns the JSON reply into a
 * CompanyResult.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using ORCode.OpenApi.RecvEntity;

namespace ORCode.OpenApi
{
    public class RequestEntity
    {
        /// <summary>
        /// 获取当前账号的企业信息，没有取到时返回 null
        /// </summary>
        public static CompanyResult GetCompanyInfo(string apiUrl, string appKey, string appSecret, string userToken)
        {
            // Any failure is swallowed and returns null, whether it comes from the connection, an
            // HTTP error status or JSON that does not parse.
            try
            {
                using (WebClient client = new WebClient())
                {
                    NameValueCollection values = new NameValueCollection();
                    values.Add("app_key", appKey);
                    values.Add("app_secret", appSecret);
                    values.Add("token", userToken);
                    byte[] reply = client.UploadValues(apiUrl, "POST", values);
                    // The reply bytes are decoded as UTF-8, whatever charset the response
                    // declares.
                    return JsonConvert.DeserializeObject<CompanyResult>(Encoding.UTF8.GetString(reply));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
