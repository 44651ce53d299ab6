/*
 * Hosts a WCF service over BasicHttpBinding for a derived class. The derived class sets
 * serviceClass, Name, BindingName and Namespace, and registers contract/address pairs in its init
 * override. Open builds a ServiceHost from those pairs and picks HTTP or HTTPS metadata and
 * binding security from the URI scheme and from the isValidUserPass and isValidClientCert flags.
 * Close and ServiceState both work from the single selfHost field, which is null until Open and
 * null again after Close.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;

using Common;
using System.ServiceModel.Activation;


namespace Common
{
    /// <summary>
    /// WCF derived class should implement the correspond IService interface.
    /// </summary>
    public abstract class AbstWCFManager
    {
        /// <summary>
        /// createBinding and Open read these flags when Open runs, so set them before Open; each
        /// endpoint binding and the host credentials are built from their values at that moment.
        /// </summary>
        public bool isValidUserPass;
        public bool isValidClientCert;

        public String Name { get; protected set; }
        public String BindingName { get; protected set; }
        public String Namespace { get; protected set; }
        public Type serviceClass { get; protected set; }
        /// <summary>
        /// Reports Closed while no host exists, that is before the first Open and after Close;
        /// otherwise it reports the live host's state.
        /// </summary>
        public CommunicationState ServiceState
        {
            get
            {
                if (selfHost == null) return CommunicationState.Closed;
                return selfHost.State;
            }
        }

        /// <summary>
        /// サービス情報(typeOf(I::service)、アドレス)
        /// </summary>
        private Dictionary<Type, string> serviceEndpoints = new Dictionary<Type, string>();
        /// <summary>
        /// Extra service behaviors a derived class can add; Open attaches each one after the
        /// metadata behavior and before the throttling behavior.
        /// </summary>
        protected List<IServiceBehavior> behaviors = new List<IServiceBehavior>();

        public AbstWCFManager()
        {
            // init runs from this base constructor, before any derived constructor body, so the
            // dictionary must already exist for AddServiceEndpoint calls made inside init.
            serviceEndpoints = new Dictionary<Type, string>();
            init();
        }

        protected abstract void init();

        private ServiceHost selfHost = null;

        /// <summary>
        /// Each later step overrides the security mode set before it. HTTPS gives Transport,
        /// user/password switches to TransportWithMessageCredential (HTTPS) or
        /// TransportCredentialOnly (HTTP), and a client certificate forces Transport again.
        /// Example: isSecure true with both flags ends as Transport with Certificate client
        /// credentials.
        /// </summary>
        public virtual Binding createBinding(bool isSecure)
        {
            // MaxBufferSize and MaxReceivedMessageSize are equal at 102400 bytes (100 KiB), as
            // buffered transfer mode requires; the buffer pool is 1 MiB.
            var binding = new BasicHttpBinding { Name=BindingName,
                Namespace=Namespace,
                MaxBufferSize=102400,
                MaxBufferPoolSize=1048576L,
                MaxReceivedMessageSize=102400L,
            };

            BasicHttpSecurity security = binding.Security;
            
            if (isSecure)
            {
                security.Mode = BasicHttpSecurityMode.Transport;
            }

            if (isValidUserPass)
            {
                security.Mode = isSecure ? BasicHttpSecurityMode.TransportWithMessageCredential : BasicHttpSecurityMode.TransportCredentialOnly;
                security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
                security.Transport.Realm = "UserPass";
                security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            }
            if (isValidClientCert)
            {
                // Certificate authentication needs transport security, so a plain HTTP URI is
                // refused; Open reaches this through createBinding for every endpoint and fails
                // before the host opens.
                if (!isSecure)
                {
                    throw new InvalidOperationException("証明書を使用する場合、URIはHTTPSを指定して下さい");
                }
                security.Mode = BasicHttpSecurityMode.Transport;
                security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            }
            return binding;
        }

        /// <summary>
        /// Each contract type can be registered once; a second Add with the same type throws
        /// ArgumentException from the dictionary. The address is relative and Open appends it to
        /// the host URI.
        /// </summary>
        protected void AddServiceEndpoint(Type implementedContract, string address)
        {
            if (implementedContract == null || address == null)
            {
                throw new ArgumentNullException();
            }
            serviceEndpoints.Add(implementedContract, address);
        }

        /// <summary>
        /// open wcf.
        /// （スレッドを立てて呼ぶ必要がある。）
        /// スレッド立てない場合、このスレッドのスレッドに例外が飛ぶためキャッチできない。
        /// </summary>
        public virtual void Open( string hostname )
        {
            // The Uri is parsed only to read its scheme; endpoint and metadata addresses are
            // joined by plain string concatenation, so a trailing slash in hostname gives a double
            // slash.
            var uri = new Uri(hostname);

            selfHost = new ServiceHost(serviceClass);

            //MEX http://[hostname]/[Name]
            var mexBehavior = new ServiceMetadataBehavior();

            // Uri.Scheme is normalised to lower case, so any casing of https in the input matches;
            // this one flag chooses both the metadata URL and each endpoint's binding security.
            bool tls = uri.Scheme.Equals("https");
            if (tls)
            {
                mexBehavior.HttpGetEnabled = false;
                mexBehavior.HttpsGetEnabled = true;
                mexBehavior.HttpsGetUrl = new Uri(hostname + "/" + this.Name);
            }
            else
            {
                mexBehavior.HttpGetEnabled = true;
                mexBehavior.HttpGetUrl = new Uri(hostname + "/" + this.Name);
            }

            foreach (var endpoint in serviceEndpoints)
            {
                selfHost.AddServiceEndpoint(endpoint.Key, createBinding(tls), hostname + "/" + endpoint.Value);
            }

            if (isValidUserPass){
                setUserPass(selfHost.Credentials.UserNameAuthentication);
            }

            if (isValidClientCert)
            {
                setClientCert(selfHost.Credentials.ClientCertificate.Authentication);
            }

            selfHost.Description.Behaviors.Add(mexBehavior);

            foreach (IServiceBehavior behavior in behaviors)
            {
                selfHost.Description.Behaviors.Add(behavior);
            }

            // Throttling caps concurrent calls at 32, service instances at 52 and sessions at 20.
            var behavior2 = new ServiceThrottlingBehavior();

            behavior2.MaxConcurrentCalls = 32;
            behavior2.MaxConcurrentInstances = 52;
            behavior2.MaxConcurrentSessions = 20;
            selfHost.Description.Behaviors.Add(behavior2);
            

            // ServiceHost adds a ServiceDebugBehavior by default, so Find returns it here; turning
            // off exception detail keeps server exception text out of the faults sent to clients.
            selfHost.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = false;

            // CloseHost is hooked before Open so that derived overrides run when the host starts
            // closing.
            selfHost.Closing += CloseHost;
            selfHost.Open();
        }
        /// <summary>
        /// when service connect userpass, confirug the value.
        /// </summary>
        protected virtual void setUserPass(UserNamePasswordServiceCredential auth)
        {
            // By default user names and passwords are validated against Windows accounts; derived
            // classes can override this to choose another mode.
            auth.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Windows;
        }
        /// <summary>
        /// when service connect clientcert, confirug the value.
        /// </summary>
        protected virtual void setClientCert(X509ClientCertificateAuthentication auth) 
        {
            // Accepts a client certificate that is in the trusted people store or that chains to a
            // trusted root.
            auth.CertificateValidationMode = X509CertificateValidationMode.PeerOrChainTrust;
        }

        /// <summary>
        /// close wcf
        /// </summary>
        public virtual void Close()
        {
            // Clearing the field makes a repeated Close a no-op and makes ServiceState report
            // Closed. A host left faulted by a failed Open cannot be closed, so it is aborted.
            if (selfHost != null)
            {
                if (selfHost.State == CommunicationState.Faulted)
                {
                    selfHost.Abort();
                }
                else
                {
                    selfHost.Close();
                }
                selfHost = null;
            }
        }

        /// <summary>
        /// ホスト閉鎖時処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void CloseHost(Object sender, EventArgs e)
        {
        }
    }
}
