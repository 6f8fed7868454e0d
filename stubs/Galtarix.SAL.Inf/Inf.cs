/*
 * Stand-in for the SAL licensing interfaces (Galtarix.SAL.Inf), written from the licence
 * server's calls: the WCF contract the server serves, the exception it hands to clients
 * (serialized, or as a data contract over WCF), the client's response to an error and the
 * licence information type.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

using ACLicInf;

namespace Galtarix.SAL.Inf
{
    /// <summary>The licence server's WCF contract (basic HTTP).</summary>
    [ServiceContract(Namespace = "sal.galtarix.com")]
    public interface ISALicInterface
    {
        [OperationContract]
        void GetLicSrvKeyWithException(string strHost, string strName, ref long lLicServerKey, ref Guid oBootGuid, ref SALicSrvExceptionWcf retEx);

        [OperationContract]
        void ExecuteWithException(long lLicServerKey, Guid oBootGuid, int eOperation, object[] oArgArray, ref object oReturn, ref object[] oRefArgArray, ref SALicSrvExceptionWcf retEx);

        [OperationContract]
        void GetLicenseInfo(long lLicServerKey, Guid oBootGuid, int eOperation, object[] oArgArray, ref object oReturn, ref object[] oRefArgArray, ref SALicenseInfo licInfo, ref SALicSrvExceptionWcf retEx);

        [OperationContract]
        Guid Ping();
    }

    /// <summary>What a client does about an error.</summary>
    public enum SALicClientErrResponseEnum
    {
        SALicClientErrSuccess = 0,
        SALicClientErrConnectException = 1,
        SALicClientErrFailLicenseServerConnection = 2,
        SALicClientErrUnexpectedLicConnException = 3,
    }

    /// <summary>Base of the SAL exceptions.</summary>
    [Serializable]
    public class SAException : Exception
    {
        public SAException(string strMessage) : base(strMessage)
        {
        }

        protected SAException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>An error of the licence server: its code and what the client is to do.</summary>
    [Serializable]
    public class SALicSrvException : SAException
    {
        public SALicSrvException(object oSource, int nError, SALicClientErrResponseEnum eResponse, string strText = null, string strDetails = null)
            : base(FormatMessage(nError, strText, strDetails))
        {
            Error = nError;
            ClientResponse = eResponse;
            if (oSource != null)
                Source = oSource.GetType().FullName;
        }

        protected SALicSrvException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Error = info.GetInt32("Error");
            ClientResponse = (SALicClientErrResponseEnum)info.GetInt32("ClientResponse");
        }

        public int Error { get; private set; }

        public SALicClientErrResponseEnum ClientResponse { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Error", Error);
            info.AddValue("ClientResponse", (int)ClientResponse);
        }

        private static string FormatMessage(int nError, string strText, string strDetails)
        {
            string strMessage = "SAL license server error " + nError;
            if (Enum.IsDefined(typeof(SALicSrvErrorEnum), nError))
                strMessage += " (" + (SALicSrvErrorEnum)nError + ")";
            if (!string.IsNullOrEmpty(strText))
                strMessage += ": " + strText;
            if (!string.IsNullOrEmpty(strDetails))
                strMessage += " " + strDetails;
            return strMessage;
        }
    }

    /// <summary>A licence server error as WCF hands it to the client.</summary>
    [DataContract(Namespace = "sal.galtarix.com")]
    public class SALicSrvExceptionWcf
    {
        public SALicSrvExceptionWcf()
        {
        }

        public SALicSrvExceptionWcf(SALicSrvException ex)
        {
            Error = ex.Error;
            ClientResponse = ex.ClientResponse;
            Message = ex.Message;
        }

        [DataMember]
        public int Error { get; set; }

        [DataMember]
        public SALicClientErrResponseEnum ClientResponse { get; set; }

        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>Licence information of a connection.</summary>
    [Serializable]
    [DataContract(Namespace = "sal.galtarix.com")]
    public class SALicenseInfo
    {
    }
}
