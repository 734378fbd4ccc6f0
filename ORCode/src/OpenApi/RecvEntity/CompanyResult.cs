/*
 * Holds the company_name field that GetCompanyInfo reads from the reply JSON.
 */
namespace ORCode.OpenApi.RecvEntity
{
    /// <summary>
    /// 企业信息
    /// </summary>
    public class CompanyResult
    {
        public string company_name { get; set; }
    }
}
