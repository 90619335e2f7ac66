namespace LANTERIX.wsRouteplanner {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RoutePart))]
    [System.Web.Services.WebServiceBindingAttribute(Name="Webservices.nlBinding", Namespace="http://www.webservices.nl/soap/")]
    public class Webservicesnl : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private HeaderLogin headerLoginValueField;
        
        private HeaderAuthenticate headerAuthenticateValueField;
        
        private System.Threading.SendOrPostCallback loginOperationCompleted;
        
        private System.Threading.SendOrPostCallback logoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerDescriptionShortestOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerDescriptionCoordinatesRDOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerRDDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerRDInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerRDDescriptionCoordinatesRDOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerEUDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerEUInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerEUDescriptionCoordinatesLatLonOperationCompleted;
        
        private System.Threading.SendOrPostCallback routePlannerEUMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback routeDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback routeInformationOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public Webservicesnl() {
            this.Url = global::LANTERIX.Properties.Settings.Default.LANTERIX_wsRouteplanner_Webservices_nl;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public HeaderLogin HeaderLoginValue {
            get {
                return this.headerLoginValueField;
            }
            set {
                this.headerLoginValueField = value;
            }
        }
        
        /// <remarks/>
        public HeaderAuthenticate HeaderAuthenticateValue {
            get {
                return this.headerAuthenticateValueField;
            }
            set {
                this.headerAuthenticateValueField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event loginCompletedEventHandler loginCompleted;
        
        /// <remarks/>
        public event logoutCompletedEventHandler logoutCompleted;
        
        /// <remarks/>
        public event routePlannerDescriptionCompletedEventHandler routePlannerDescriptionCompleted;
        
        /// <remarks/>
        public event routePlannerDescriptionShortestCompletedEventHandler routePlannerDescriptionShortestCompleted;
        
        /// <remarks/>
        public event routePlannerDescriptionCoordinatesRDCompletedEventHandler routePlannerDescriptionCoordinatesRDCompleted;
        
        /// <remarks/>
        public event routePlannerInformationCompletedEventHandler routePlannerInformationCompleted;
        
        /// <remarks/>
        public event routePlannerRDDescriptionCompletedEventHandler routePlannerRDDescriptionCompleted;
        
        /// <remarks/>
        public event routePlannerRDInformationCompletedEventHandler routePlannerRDInformationCompleted;
        
        /// <remarks/>
        public event routePlannerRDDescriptionCoordinatesRDCompletedEventHandler routePlannerRDDescriptionCoordinatesRDCompleted;
        
        /// <remarks/>
        public event routePlannerEUDescriptionCompletedEventHandler routePlannerEUDescriptionCompleted;
        
        /// <remarks/>
        public event routePlannerEUInformationCompletedEventHandler routePlannerEUInformationCompleted;
        
        /// <remarks/>
        public event routePlannerEUDescriptionCoordinatesLatLonCompletedEventHandler routePlannerEUDescriptionCoordinatesLatLonCompleted;
        
        /// <remarks/>
        public event routePlannerEUMapCompletedEventHandler routePlannerEUMapCompleted;
        
        /// <remarks/>
        public event routeDescriptionCompletedEventHandler routeDescriptionCompleted;
        
        /// <remarks/>
        public event routeInformationCompletedEventHandler routeInformationCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/login", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("reactid")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        public string login(string username, string password) {
            object[] results = this.Invoke("login", new object[] {
                        username,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void loginAsync(string username, string password) {
            this.loginAsync(username, password, null);
        }
        
        /// <remarks/>
        public void loginAsync(string username, string password, object userState) {
            if ((this.loginOperationCompleted == null)) {
                this.loginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnloginOperationCompleted);
            }
            this.InvokeAsync("login", new object[] {
                        username,
                        password}, this.loginOperationCompleted, userState);
        }
        
        private void OnloginOperationCompleted(object arg) {
            if ((this.loginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.loginCompleted(this, new loginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/logout", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        public void logout() {
            this.Invoke("logout", new object[0]);
        }
        
        /// <remarks/>
        public void logoutAsync() {
            this.logoutAsync(null);
        }
        
        /// <remarks/>
        public void logoutAsync(object userState) {
            if ((this.logoutOperationCompleted == null)) {
                this.logoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlogoutOperationCompleted);
            }
            this.InvokeAsync("logout", new object[0], this.logoutOperationCompleted, userState);
        }
        
        private void OnlogoutOperationCompleted(object arg) {
            if ((this.logoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.logoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerDescription", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        public RoutePart[] routePlannerDescription(string postcodefrom, string postcodeto, bool english) {
            object[] results = this.Invoke("routePlannerDescription", new object[] {
                        postcodefrom,
                        postcodeto,
                        english});
            return ((RoutePart[])(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerDescriptionAsync(string postcodefrom, string postcodeto, bool english) {
            this.routePlannerDescriptionAsync(postcodefrom, postcodeto, english, null);
        }
        
        /// <remarks/>
        public void routePlannerDescriptionAsync(string postcodefrom, string postcodeto, bool english, object userState) {
            if ((this.routePlannerDescriptionOperationCompleted == null)) {
                this.routePlannerDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerDescriptionOperationCompleted);
            }
            this.InvokeAsync("routePlannerDescription", new object[] {
                        postcodefrom,
                        postcodeto,
                        english}, this.routePlannerDescriptionOperationCompleted, userState);
        }
        
        private void OnroutePlannerDescriptionOperationCompleted(object arg) {
            if ((this.routePlannerDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerDescriptionCompleted(this, new routePlannerDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerDescriptionShortest", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        public RoutePart[] routePlannerDescriptionShortest(string postcodefrom, string postcodeto, bool english) {
            object[] results = this.Invoke("routePlannerDescriptionShortest", new object[] {
                        postcodefrom,
                        postcodeto,
                        english});
            return ((RoutePart[])(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerDescriptionShortestAsync(string postcodefrom, string postcodeto, bool english) {
            this.routePlannerDescriptionShortestAsync(postcodefrom, postcodeto, english, null);
        }
        
        /// <remarks/>
        public void routePlannerDescriptionShortestAsync(string postcodefrom, string postcodeto, bool english, object userState) {
            if ((this.routePlannerDescriptionShortestOperationCompleted == null)) {
                this.routePlannerDescriptionShortestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerDescriptionShortestOperationCompleted);
            }
            this.InvokeAsync("routePlannerDescriptionShortest", new object[] {
                        postcodefrom,
                        postcodeto,
                        english}, this.routePlannerDescriptionShortestOperationCompleted, userState);
        }
        
        private void OnroutePlannerDescriptionShortestOperationCompleted(object arg) {
            if ((this.routePlannerDescriptionShortestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerDescriptionShortestCompleted(this, new routePlannerDescriptionShortestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerDescriptionCoordinatesRD", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        public RouteDescriptionCoordinatesRD routePlannerDescriptionCoordinatesRD(string postcodefrom, string postcodeto, string routetype, bool english) {
            object[] results = this.Invoke("routePlannerDescriptionCoordinatesRD", new object[] {
                        postcodefrom,
                        postcodeto,
                        routetype,
                        english});
            return ((RouteDescriptionCoordinatesRD)(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerDescriptionCoordinatesRDAsync(string postcodefrom, string postcodeto, string routetype, bool english) {
            this.routePlannerDescriptionCoordinatesRDAsync(postcodefrom, postcodeto, routetype, english, null);
        }
        
        /// <remarks/>
        public void routePlannerDescriptionCoordinatesRDAsync(string postcodefrom, string postcodeto, string routetype, bool english, object userState) {
            if ((this.routePlannerDescriptionCoordinatesRDOperationCompleted == null)) {
                this.routePlannerDescriptionCoordinatesRDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerDescriptionCoordinatesRDOperationCompleted);
            }
            this.InvokeAsync("routePlannerDescriptionCoordinatesRD", new object[] {
                        postcodefrom,
                        postcodeto,
                        routetype,
                        english}, this.routePlannerDescriptionCoordinatesRDOperationCompleted, userState);
        }
        
        private void OnroutePlannerDescriptionCoordinatesRDOperationCompleted(object arg) {
            if ((this.routePlannerDescriptionCoordinatesRDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerDescriptionCoordinatesRDCompleted(this, new routePlannerDescriptionCoordinatesRDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerInformation", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        public RouteInfo routePlannerInformation(string postcodefrom, string postcodeto, string routetype) {
            object[] results = this.Invoke("routePlannerInformation", new object[] {
                        postcodefrom,
                        postcodeto,
                        routetype});
            return ((RouteInfo)(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerInformationAsync(string postcodefrom, string postcodeto, string routetype) {
            this.routePlannerInformationAsync(postcodefrom, postcodeto, routetype, null);
        }
        
        /// <remarks/>
        public void routePlannerInformationAsync(string postcodefrom, string postcodeto, string routetype, object userState) {
            if ((this.routePlannerInformationOperationCompleted == null)) {
                this.routePlannerInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerInformationOperationCompleted);
            }
            this.InvokeAsync("routePlannerInformation", new object[] {
                        postcodefrom,
                        postcodeto,
                        routetype}, this.routePlannerInformationOperationCompleted, userState);
        }
        
        private void OnroutePlannerInformationOperationCompleted(object arg) {
            if ((this.routePlannerInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerInformationCompleted(this, new routePlannerInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerRDDescription", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        public RoutePart[] routePlannerRDDescription(int xfrom, int yfrom, int xto, int yto, string routetype, bool english) {
            object[] results = this.Invoke("routePlannerRDDescription", new object[] {
                        xfrom,
                        yfrom,
                        xto,
                        yto,
                        routetype,
                        english});
            return ((RoutePart[])(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerRDDescriptionAsync(int xfrom, int yfrom, int xto, int yto, string routetype, bool english) {
            this.routePlannerRDDescriptionAsync(xfrom, yfrom, xto, yto, routetype, english, null);
        }
        
        /// <remarks/>
        public void routePlannerRDDescriptionAsync(int xfrom, int yfrom, int xto, int yto, string routetype, bool english, object userState) {
            if ((this.routePlannerRDDescriptionOperationCompleted == null)) {
                this.routePlannerRDDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerRDDescriptionOperationCompleted);
            }
            this.InvokeAsync("routePlannerRDDescription", new object[] {
                        xfrom,
                        yfrom,
                        xto,
                        yto,
                        routetype,
                        english}, this.routePlannerRDDescriptionOperationCompleted, userState);
        }
        
        private void OnroutePlannerRDDescriptionOperationCompleted(object arg) {
            if ((this.routePlannerRDDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerRDDescriptionCompleted(this, new routePlannerRDDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerRDInformation", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        public RouteInfo routePlannerRDInformation(int xfrom, int yfrom, int xto, int yto, string routetype) {
            object[] results = this.Invoke("routePlannerRDInformation", new object[] {
                        xfrom,
                        yfrom,
                        xto,
                        yto,
                        routetype});
            return ((RouteInfo)(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerRDInformationAsync(int xfrom, int yfrom, int xto, int yto, string routetype) {
            this.routePlannerRDInformationAsync(xfrom, yfrom, xto, yto, routetype, null);
        }
        
        /// <remarks/>
        public void routePlannerRDInformationAsync(int xfrom, int yfrom, int xto, int yto, string routetype, object userState) {
            if ((this.routePlannerRDInformationOperationCompleted == null)) {
                this.routePlannerRDInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerRDInformationOperationCompleted);
            }
            this.InvokeAsync("routePlannerRDInformation", new object[] {
                        xfrom,
                        yfrom,
                        xto,
                        yto,
                        routetype}, this.routePlannerRDInformationOperationCompleted, userState);
        }
        
        private void OnroutePlannerRDInformationOperationCompleted(object arg) {
            if ((this.routePlannerRDInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerRDInformationCompleted(this, new routePlannerRDInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerRDDescriptionCoordinatesRD", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        public RouteDescriptionCoordinatesRD routePlannerRDDescriptionCoordinatesRD(int xfrom, int yfrom, int xto, int yto, string routetype, bool english) {
            object[] results = this.Invoke("routePlannerRDDescriptionCoordinatesRD", new object[] {
                        xfrom,
                        yfrom,
                        xto,
                        yto,
                        routetype,
                        english});
            return ((RouteDescriptionCoordinatesRD)(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerRDDescriptionCoordinatesRDAsync(int xfrom, int yfrom, int xto, int yto, string routetype, bool english) {
            this.routePlannerRDDescriptionCoordinatesRDAsync(xfrom, yfrom, xto, yto, routetype, english, null);
        }
        
        /// <remarks/>
        public void routePlannerRDDescriptionCoordinatesRDAsync(int xfrom, int yfrom, int xto, int yto, string routetype, bool english, object userState) {
            if ((this.routePlannerRDDescriptionCoordinatesRDOperationCompleted == null)) {
                this.routePlannerRDDescriptionCoordinatesRDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerRDDescriptionCoordinatesRDOperationCompleted);
            }
            this.InvokeAsync("routePlannerRDDescriptionCoordinatesRD", new object[] {
                        xfrom,
                        yfrom,
                        xto,
                        yto,
                        routetype,
                        english}, this.routePlannerRDDescriptionCoordinatesRDOperationCompleted, userState);
        }
        
        private void OnroutePlannerRDDescriptionCoordinatesRDOperationCompleted(object arg) {
            if ((this.routePlannerRDDescriptionCoordinatesRDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerRDDescriptionCoordinatesRDCompleted(this, new routePlannerRDDescriptionCoordinatesRDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerEUDescription", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        public RoutePart[] routePlannerEUDescription(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language) {
            object[] results = this.Invoke("routePlannerEUDescription", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype,
                        language});
            return ((RoutePart[])(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerEUDescriptionAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language) {
            this.routePlannerEUDescriptionAsync(latitudefrom, longitudefrom, latitudeto, longitudeto, routetype, language, null);
        }
        
        /// <remarks/>
        public void routePlannerEUDescriptionAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language, object userState) {
            if ((this.routePlannerEUDescriptionOperationCompleted == null)) {
                this.routePlannerEUDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerEUDescriptionOperationCompleted);
            }
            this.InvokeAsync("routePlannerEUDescription", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype,
                        language}, this.routePlannerEUDescriptionOperationCompleted, userState);
        }
        
        private void OnroutePlannerEUDescriptionOperationCompleted(object arg) {
            if ((this.routePlannerEUDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerEUDescriptionCompleted(this, new routePlannerEUDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerEUInformation", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        public RouteInfo routePlannerEUInformation(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype) {
            object[] results = this.Invoke("routePlannerEUInformation", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype});
            return ((RouteInfo)(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerEUInformationAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype) {
            this.routePlannerEUInformationAsync(latitudefrom, longitudefrom, latitudeto, longitudeto, routetype, null);
        }
        
        /// <remarks/>
        public void routePlannerEUInformationAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, object userState) {
            if ((this.routePlannerEUInformationOperationCompleted == null)) {
                this.routePlannerEUInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerEUInformationOperationCompleted);
            }
            this.InvokeAsync("routePlannerEUInformation", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype}, this.routePlannerEUInformationOperationCompleted, userState);
        }
        
        private void OnroutePlannerEUInformationOperationCompleted(object arg) {
            if ((this.routePlannerEUInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerEUInformationCompleted(this, new routePlannerEUInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerEUDescriptionCoordinatesLatLon", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        public RouteDescriptionCoordinatesLatLon routePlannerEUDescriptionCoordinatesLatLon(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language) {
            object[] results = this.Invoke("routePlannerEUDescriptionCoordinatesLatLon", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype,
                        language});
            return ((RouteDescriptionCoordinatesLatLon)(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerEUDescriptionCoordinatesLatLonAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language) {
            this.routePlannerEUDescriptionCoordinatesLatLonAsync(latitudefrom, longitudefrom, latitudeto, longitudeto, routetype, language, null);
        }
        
        /// <remarks/>
        public void routePlannerEUDescriptionCoordinatesLatLonAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language, object userState) {
            if ((this.routePlannerEUDescriptionCoordinatesLatLonOperationCompleted == null)) {
                this.routePlannerEUDescriptionCoordinatesLatLonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerEUDescriptionCoordinatesLatLonOperationCompleted);
            }
            this.InvokeAsync("routePlannerEUDescriptionCoordinatesLatLon", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype,
                        language}, this.routePlannerEUDescriptionCoordinatesLatLonOperationCompleted, userState);
        }
        
        private void OnroutePlannerEUDescriptionCoordinatesLatLonOperationCompleted(object arg) {
            if ((this.routePlannerEUDescriptionCoordinatesLatLonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerEUDescriptionCoordinatesLatLonCompleted(this, new routePlannerEUDescriptionCoordinatesLatLonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routePlannerEUMap", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("image", DataType="base64Binary")]
        public byte[] routePlannerEUMap(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language, string format, int width, int height, string view) {
            object[] results = this.Invoke("routePlannerEUMap", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype,
                        language,
                        format,
                        width,
                        height,
                        view});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void routePlannerEUMapAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language, string format, int width, int height, string view) {
            this.routePlannerEUMapAsync(latitudefrom, longitudefrom, latitudeto, longitudeto, routetype, language, format, width, height, view, null);
        }
        
        /// <remarks/>
        public void routePlannerEUMapAsync(float latitudefrom, float longitudefrom, float latitudeto, float longitudeto, string routetype, string language, string format, int width, int height, string view, object userState) {
            if ((this.routePlannerEUMapOperationCompleted == null)) {
                this.routePlannerEUMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnroutePlannerEUMapOperationCompleted);
            }
            this.InvokeAsync("routePlannerEUMap", new object[] {
                        latitudefrom,
                        longitudefrom,
                        latitudeto,
                        longitudeto,
                        routetype,
                        language,
                        format,
                        width,
                        height,
                        view}, this.routePlannerEUMapOperationCompleted, userState);
        }
        
        private void OnroutePlannerEUMapOperationCompleted(object arg) {
            if ((this.routePlannerEUMapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routePlannerEUMapCompleted(this, new routePlannerEUMapCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routeDescription", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        public RoutePart[] routeDescription(string postcodefrom, string postcodeto, bool english) {
            object[] results = this.Invoke("routeDescription", new object[] {
                        postcodefrom,
                        postcodeto,
                        english});
            return ((RoutePart[])(results[0]));
        }
        
        /// <remarks/>
        public void routeDescriptionAsync(string postcodefrom, string postcodeto, bool english) {
            this.routeDescriptionAsync(postcodefrom, postcodeto, english, null);
        }
        
        /// <remarks/>
        public void routeDescriptionAsync(string postcodefrom, string postcodeto, bool english, object userState) {
            if ((this.routeDescriptionOperationCompleted == null)) {
                this.routeDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrouteDescriptionOperationCompleted);
            }
            this.InvokeAsync("routeDescription", new object[] {
                        postcodefrom,
                        postcodeto,
                        english}, this.routeDescriptionOperationCompleted, userState);
        }
        
        private void OnrouteDescriptionOperationCompleted(object arg) {
            if ((this.routeDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routeDescriptionCompleted(this, new routeDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderLoginValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("HeaderAuthenticateValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://ws1.webservices.nl/routeplanner/soap.php/routeInformation", RequestNamespace="http://www.webservices.nl/soap/", ResponseNamespace="http://www.webservices.nl/soap/")]
        [return: System.Xml.Serialization.SoapElementAttribute("route")]
        public RouteInfo routeInformation(string postcodefrom, string postcodeto, string routetype) {
            object[] results = this.Invoke("routeInformation", new object[] {
                        postcodefrom,
                        postcodeto,
                        routetype});
            return ((RouteInfo)(results[0]));
        }
        
        /// <remarks/>
        public void routeInformationAsync(string postcodefrom, string postcodeto, string routetype) {
            this.routeInformationAsync(postcodefrom, postcodeto, routetype, null);
        }
        
        /// <remarks/>
        public void routeInformationAsync(string postcodefrom, string postcodeto, string routetype, object userState) {
            if ((this.routeInformationOperationCompleted == null)) {
                this.routeInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrouteInformationOperationCompleted);
            }
            this.InvokeAsync("routeInformation", new object[] {
                        postcodefrom,
                        postcodeto,
                        routetype}, this.routeInformationOperationCompleted, userState);
        }
        
        private void OnrouteInformationOperationCompleted(object arg) {
            if ((this.routeInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.routeInformationCompleted(this, new routeInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (url == null || url == string.Empty) {
                return false;
            }

            System.Uri wsUri = new System.Uri(url);
            if (wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0) {
                return true;
            }
            
            return false;
        }
    }
}
