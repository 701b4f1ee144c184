namespace GalraNo.Faxing.FaxSvcManager.ProtusWebService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Status ReportsSoap", Namespace="https://www.protus.com/WebServices/Reports/2005/9")]
    public class StatusReports : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetVoiceStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVoiceStatusCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailVoiceStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailVoiceStatusCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFaxStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFaxStatusCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailFaxStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailFaxStatusCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReceivedFaxesHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReceivedFaxesHistoryCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCoverPageNameListOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public StatusReports() {
            this.Url = global::GalraNo.Faxing.FaxSvcManager.Properties.Settings.Default.GalraNo_Faxing_FaxSvcManager_ProtusWebService_Status_x0020_Reports;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetVoiceStatusCompletedEventHandler GetVoiceStatusCompleted;
        
        public event GetVoiceStatusCSVCompletedEventHandler GetVoiceStatusCSVCompleted;
        
        public event GetDetailVoiceStatusCompletedEventHandler GetDetailVoiceStatusCompleted;
        
        public event GetDetailVoiceStatusCSVCompletedEventHandler GetDetailVoiceStatusCSVCompleted;
        
        public event GetFaxStatusCompletedEventHandler GetFaxStatusCompleted;
        
        public event GetFaxStatusCSVCompletedEventHandler GetFaxStatusCSVCompleted;
        
        public event GetDetailFaxStatusCompletedEventHandler GetDetailFaxStatusCompleted;
        
        public event GetDetailFaxStatusCSVCompletedEventHandler GetDetailFaxStatusCSVCompleted;
        
        public event GetReceivedFaxesHistoryCompletedEventHandler GetReceivedFaxesHistoryCompleted;
        
        public event GetReceivedFaxesHistoryCSVCompletedEventHandler GetReceivedFaxesHistoryCSVCompleted;
        
        public event GetCoverPageNameListCompletedEventHandler GetCoverPageNameListCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetVoiceStatus", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.protus.com/Reports")]
        public GetVoiceStatusResult GetVoiceStatus(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            object[] results = this.Invoke("GetVoiceStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter});
            return ((GetVoiceStatusResult)(results[0]));
        }
        
        public void GetVoiceStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            this.GetVoiceStatusAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, VoiceNumbersListFilter, null);
        }
        
        public void GetVoiceStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter, object userState) {
            if ((this.GetVoiceStatusOperationCompleted == null)) {
                this.GetVoiceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVoiceStatusOperationCompleted);
            }
            this.InvokeAsync("GetVoiceStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter}, this.GetVoiceStatusOperationCompleted, userState);
        }
        
        private void OnGetVoiceStatusOperationCompleted(object arg) {
            if ((this.GetVoiceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVoiceStatusCompleted(this, new GetVoiceStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetVoiceStatusCSV", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVoiceStatusCSV(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            object[] results = this.Invoke("GetVoiceStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter});
            return ((string)(results[0]));
        }
        
        public void GetVoiceStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            this.GetVoiceStatusCSVAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, VoiceNumbersListFilter, null);
        }
        
        public void GetVoiceStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter, object userState) {
            if ((this.GetVoiceStatusCSVOperationCompleted == null)) {
                this.GetVoiceStatusCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVoiceStatusCSVOperationCompleted);
            }
            this.InvokeAsync("GetVoiceStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter}, this.GetVoiceStatusCSVOperationCompleted, userState);
        }
        
        private void OnGetVoiceStatusCSVOperationCompleted(object arg) {
            if ((this.GetVoiceStatusCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVoiceStatusCSVCompleted(this, new GetVoiceStatusCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetDetailVoiceStatus", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.protus.com/Reports")]
        public GetDetailVoiceStatusResult GetDetailVoiceStatus(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            object[] results = this.Invoke("GetDetailVoiceStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter});
            return ((GetDetailVoiceStatusResult)(results[0]));
        }
        
        public void GetDetailVoiceStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            this.GetDetailVoiceStatusAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, VoiceNumbersListFilter, null);
        }
        
        public void GetDetailVoiceStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter, object userState) {
            if ((this.GetDetailVoiceStatusOperationCompleted == null)) {
                this.GetDetailVoiceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailVoiceStatusOperationCompleted);
            }
            this.InvokeAsync("GetDetailVoiceStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter}, this.GetDetailVoiceStatusOperationCompleted, userState);
        }
        
        private void OnGetDetailVoiceStatusOperationCompleted(object arg) {
            if ((this.GetDetailVoiceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailVoiceStatusCompleted(this, new GetDetailVoiceStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetDetailVoiceStatusCSV", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDetailVoiceStatusCSV(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            object[] results = this.Invoke("GetDetailVoiceStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter});
            return ((string)(results[0]));
        }
        
        public void GetDetailVoiceStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter) {
            this.GetDetailVoiceStatusCSVAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, VoiceNumbersListFilter, null);
        }
        
        public void GetDetailVoiceStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string VoiceNumbersListFilter, object userState) {
            if ((this.GetDetailVoiceStatusCSVOperationCompleted == null)) {
                this.GetDetailVoiceStatusCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailVoiceStatusCSVOperationCompleted);
            }
            this.InvokeAsync("GetDetailVoiceStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        VoiceNumbersListFilter}, this.GetDetailVoiceStatusCSVOperationCompleted, userState);
        }
        
        private void OnGetDetailVoiceStatusCSVOperationCompleted(object arg) {
            if ((this.GetDetailVoiceStatusCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailVoiceStatusCSVCompleted(this, new GetDetailVoiceStatusCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetFaxStatus", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.protus.com/Reports")]
        public GetFaxStatusResult GetFaxStatus(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            object[] results = this.Invoke("GetFaxStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter});
            return ((GetFaxStatusResult)(results[0]));
        }
        
        public void GetFaxStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            this.GetFaxStatusAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, FaxNumbersListFilter, null);
        }
        
        public void GetFaxStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter, object userState) {
            if ((this.GetFaxStatusOperationCompleted == null)) {
                this.GetFaxStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFaxStatusOperationCompleted);
            }
            this.InvokeAsync("GetFaxStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter}, this.GetFaxStatusOperationCompleted, userState);
        }
        
        private void OnGetFaxStatusOperationCompleted(object arg) {
            if ((this.GetFaxStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFaxStatusCompleted(this, new GetFaxStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetFaxStatusCSV", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFaxStatusCSV(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            object[] results = this.Invoke("GetFaxStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter});
            return ((string)(results[0]));
        }
        
        public void GetFaxStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            this.GetFaxStatusCSVAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, FaxNumbersListFilter, null);
        }
        
        public void GetFaxStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter, object userState) {
            if ((this.GetFaxStatusCSVOperationCompleted == null)) {
                this.GetFaxStatusCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFaxStatusCSVOperationCompleted);
            }
            this.InvokeAsync("GetFaxStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter}, this.GetFaxStatusCSVOperationCompleted, userState);
        }
        
        private void OnGetFaxStatusCSVOperationCompleted(object arg) {
            if ((this.GetFaxStatusCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFaxStatusCSVCompleted(this, new GetFaxStatusCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetDetailFaxStatus", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.protus.com/Reports")]
        public GetDetailFaxStatusResult GetDetailFaxStatus(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            object[] results = this.Invoke("GetDetailFaxStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter});
            return ((GetDetailFaxStatusResult)(results[0]));
        }
        
        public void GetDetailFaxStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            this.GetDetailFaxStatusAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, FaxNumbersListFilter, null);
        }
        
        public void GetDetailFaxStatusAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter, object userState) {
            if ((this.GetDetailFaxStatusOperationCompleted == null)) {
                this.GetDetailFaxStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailFaxStatusOperationCompleted);
            }
            this.InvokeAsync("GetDetailFaxStatus", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter}, this.GetDetailFaxStatusOperationCompleted, userState);
        }
        
        private void OnGetDetailFaxStatusOperationCompleted(object arg) {
            if ((this.GetDetailFaxStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailFaxStatusCompleted(this, new GetDetailFaxStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetDetailFaxStatusCSV", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDetailFaxStatusCSV(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            object[] results = this.Invoke("GetDetailFaxStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter});
            return ((string)(results[0]));
        }
        
        public void GetDetailFaxStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            this.GetDetailFaxStatusCSVAsync(UserID, UserPassword, AllUsersFlag, BillingCodeFilter, TransactionIDListFilter, StartTimeStampFilter, EndTimeStampFilter, FaxNumbersListFilter, null);
        }
        
        public void GetDetailFaxStatusCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string BillingCodeFilter, string TransactionIDListFilter, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter, object userState) {
            if ((this.GetDetailFaxStatusCSVOperationCompleted == null)) {
                this.GetDetailFaxStatusCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailFaxStatusCSVOperationCompleted);
            }
            this.InvokeAsync("GetDetailFaxStatusCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        BillingCodeFilter,
                        TransactionIDListFilter,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter}, this.GetDetailFaxStatusCSVOperationCompleted, userState);
        }
        
        private void OnGetDetailFaxStatusCSVOperationCompleted(object arg) {
            if ((this.GetDetailFaxStatusCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailFaxStatusCSVCompleted(this, new GetDetailFaxStatusCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetReceivedFaxesHistory", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.protus.com/Reports")]
        public GetReceivedFaxesHistoryResult GetReceivedFaxesHistory(int UserID, string UserPassword, bool AllUsersFlag, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            object[] results = this.Invoke("GetReceivedFaxesHistory", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter});
            return ((GetReceivedFaxesHistoryResult)(results[0]));
        }
        
        public void GetReceivedFaxesHistoryAsync(int UserID, string UserPassword, bool AllUsersFlag, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            this.GetReceivedFaxesHistoryAsync(UserID, UserPassword, AllUsersFlag, StartTimeStampFilter, EndTimeStampFilter, FaxNumbersListFilter, null);
        }
        
        public void GetReceivedFaxesHistoryAsync(int UserID, string UserPassword, bool AllUsersFlag, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter, object userState) {
            if ((this.GetReceivedFaxesHistoryOperationCompleted == null)) {
                this.GetReceivedFaxesHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReceivedFaxesHistoryOperationCompleted);
            }
            this.InvokeAsync("GetReceivedFaxesHistory", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter}, this.GetReceivedFaxesHistoryOperationCompleted, userState);
        }
        
        private void OnGetReceivedFaxesHistoryOperationCompleted(object arg) {
            if ((this.GetReceivedFaxesHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReceivedFaxesHistoryCompleted(this, new GetReceivedFaxesHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetReceivedFaxesHistoryCSV", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/9", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/9", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReceivedFaxesHistoryCSV(int UserID, string UserPassword, bool AllUsersFlag, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            object[] results = this.Invoke("GetReceivedFaxesHistoryCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter});
            return ((string)(results[0]));
        }
        
        public void GetReceivedFaxesHistoryCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter) {
            this.GetReceivedFaxesHistoryCSVAsync(UserID, UserPassword, AllUsersFlag, StartTimeStampFilter, EndTimeStampFilter, FaxNumbersListFilter, null);
        }
        
        public void GetReceivedFaxesHistoryCSVAsync(int UserID, string UserPassword, bool AllUsersFlag, string StartTimeStampFilter, string EndTimeStampFilter, string FaxNumbersListFilter, object userState) {
            if ((this.GetReceivedFaxesHistoryCSVOperationCompleted == null)) {
                this.GetReceivedFaxesHistoryCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReceivedFaxesHistoryCSVOperationCompleted);
            }
            this.InvokeAsync("GetReceivedFaxesHistoryCSV", new object[] {
                        UserID,
                        UserPassword,
                        AllUsersFlag,
                        StartTimeStampFilter,
                        EndTimeStampFilter,
                        FaxNumbersListFilter}, this.GetReceivedFaxesHistoryCSVOperationCompleted, userState);
        }
        
        private void OnGetReceivedFaxesHistoryCSVOperationCompleted(object arg) {
            if ((this.GetReceivedFaxesHistoryCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReceivedFaxesHistoryCSVCompleted(this, new GetReceivedFaxesHistoryCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.protus.com/WebServices/Reports/2005/9/GetCoverPageNameList", RequestNamespace="https://www.protus.com/WebServices/Reports/2005/2", ResponseNamespace="https://www.protus.com/WebServices/Reports/2005/2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.protus.com/Reports")]
        public GetCoverPageNameListResult GetCoverPageNameList(long UserID, string UserPassword) {
            object[] results = this.Invoke("GetCoverPageNameList", new object[] {
                        UserID,
                        UserPassword});
            return ((GetCoverPageNameListResult)(results[0]));
        }
        
        public void GetCoverPageNameListAsync(long UserID, string UserPassword) {
            this.GetCoverPageNameListAsync(UserID, UserPassword, null);
        }
        
        public void GetCoverPageNameListAsync(long UserID, string UserPassword, object userState) {
            if ((this.GetCoverPageNameListOperationCompleted == null)) {
                this.GetCoverPageNameListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCoverPageNameListOperationCompleted);
            }
            this.InvokeAsync("GetCoverPageNameList", new object[] {
                        UserID,
                        UserPassword}, this.GetCoverPageNameListOperationCompleted, userState);
        }
        
        private void OnGetCoverPageNameListOperationCompleted(object arg) {
            if ((this.GetCoverPageNameListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCoverPageNameListCompleted(this, new GetCoverPageNameListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
