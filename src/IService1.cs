/*
 * Declares the service contract: one POST endpoint at /DbPushService that takes a JSON alert
 * request and returns a string.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace AlertService
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        [WebInvoke(UriTemplate = "/DbPushService", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        string GetData(JarvisAlertReq jarvisAlertReq);
    }
}
