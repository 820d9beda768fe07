using System.Web.Services;
using System.Web.Services.Protocols;

internal class ContestScoreService : SoapHttpClientProtocol
{
    public string SubmitScore(string xml)
    {
        return (string)Invoke("SubmitScore", new object[] { xml })[0];
    }
}
