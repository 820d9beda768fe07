using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

/// <summary>
/// Proxy of the contest score web service. Its address comes from the ContestScoreService
/// application setting until a caller sets Url.
/// </summary>
[WebServiceBinding(Name = "ContestScoreServiceSoap", Namespace = ContestScoreService.Namespace)]
public class ContestScoreService : SoapHttpClientProtocol
{
    public const string Namespace = "urn:contest-score";

    public ContestScoreService()
    {
        string url = ConfigurationManager.AppSettings["ContestScoreService"];
        if (url != null)
        {
            Url = url;
        }
    }

    /// <summary>
    /// Posts the score XML and returns the service's reply.
    /// </summary>
    [SoapDocumentMethod(Namespace + "/SubmitScore", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string SubmitScore(string xml)
    {
        return (string)Invoke("SubmitScore", new object[] { xml })[0];
    }
}
