namespace TaskOrganizer.Properties {
    
    
    /// <summary>
    ///   Strongly-typed string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TaskOrganizer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider")]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AllRightsReserved => ResourceManager.GetString("AllRightsReserved", resourceCulture);

        public static string AppName => ResourceManager.GetString("AppName", resourceCulture);

        public static string AreaTitle1 => ResourceManager.GetString("AreaTitle1", resourceCulture);

        public static string AreaTitle2 => ResourceManager.GetString("AreaTitle2", resourceCulture);

        public static string AreaTitle3 => ResourceManager.GetString("AreaTitle3", resourceCulture);

        public static string AreaTitle4 => ResourceManager.GetString("AreaTitle4", resourceCulture);

        public static string AreaTitle5 => ResourceManager.GetString("AreaTitle5", resourceCulture);

        public static string AreaTitle6 => ResourceManager.GetString("AreaTitle6", resourceCulture);

        public static string AreaTitle7 => ResourceManager.GetString("AreaTitle7", resourceCulture);

        public static string AreaTitle8 => ResourceManager.GetString("AreaTitle8", resourceCulture);

        public static string ButtonAddItem => ResourceManager.GetString("ButtonAddItem", resourceCulture);

        public static string ButtonCancel => ResourceManager.GetString("ButtonCancel", resourceCulture);

        public static string ButtonChange => ResourceManager.GetString("ButtonChange", resourceCulture);

        public static string ButtonClose => ResourceManager.GetString("ButtonClose", resourceCulture);

        public static string ButtonCloseProject_1 => ResourceManager.GetString("ButtonCloseProject_1", resourceCulture);

        public static string ButtonCloseProject_2 => ResourceManager.GetString("ButtonCloseProject_2", resourceCulture);

        public static string ButtonDone => ResourceManager.GetString("ButtonDone", resourceCulture);

        public static string ButtonEneterCode => ResourceManager.GetString("ButtonEneterCode", resourceCulture);

        public static string ButtonOk => ResourceManager.GetString("ButtonOk", resourceCulture);

        public static string ButtonOpen => ResourceManager.GetString("ButtonOpen", resourceCulture);

        public static string ButtonOrder => ResourceManager.GetString("ButtonOrder", resourceCulture);

        public static string ButtonPurchase => ResourceManager.GetString("ButtonPurchase", resourceCulture);

        public static string Example_Area_1 => ResourceManager.GetString("Example_Area_1", resourceCulture);

        public static string Example_Area_2 => ResourceManager.GetString("Example_Area_2", resourceCulture);

        public static string Example_Area_3 => ResourceManager.GetString("Example_Area_3", resourceCulture);

        public static string Example_Area_4 => ResourceManager.GetString("Example_Area_4", resourceCulture);

        public static string Example_Area_5 => ResourceManager.GetString("Example_Area_5", resourceCulture);

        public static string Example_Area_6 => ResourceManager.GetString("Example_Area_6", resourceCulture);

        public static string Example_Area_7 => ResourceManager.GetString("Example_Area_7", resourceCulture);

        public static string Example_Area_8 => ResourceManager.GetString("Example_Area_8", resourceCulture);

        public static string Example_Collection_1 => ResourceManager.GetString("Example_Collection_1", resourceCulture);

        public static string Example_Collection_2 => ResourceManager.GetString("Example_Collection_2", resourceCulture);

        public static string Example_Collection_3 => ResourceManager.GetString("Example_Collection_3", resourceCulture);

        public static string Example_Collection_4 => ResourceManager.GetString("Example_Collection_4", resourceCulture);

        public static string Example_SampleProject => ResourceManager.GetString("Example_SampleProject", resourceCulture);

        public static string HeaderArea => ResourceManager.GetString("HeaderArea", resourceCulture);

        public static string HeaderCollection => ResourceManager.GetString("HeaderCollection", resourceCulture);

        public static string HeaderHight => ResourceManager.GetString("HeaderHight", resourceCulture);

        public static string HeaderLow => ResourceManager.GetString("HeaderLow", resourceCulture);

        public static string HeaderNormal => ResourceManager.GetString("HeaderNormal", resourceCulture);

        public static string HeaderProject => ResourceManager.GetString("HeaderProject", resourceCulture);

        public static string HeaderValue => ResourceManager.GetString("HeaderValue", resourceCulture);

        public static string InvalidRegistrationCodeEntered => ResourceManager.GetString("InvalidRegistrationCodeEntered", resourceCulture);

        public static string LabelCollection => ResourceManager.GetString("LabelCollection", resourceCulture);

        public static string LabelDoNotPrintCompletedGoals => ResourceManager.GetString("LabelDoNotPrintCompletedGoals", resourceCulture);

        public static string LabelDoNotPrintTitle => ResourceManager.GetString("LabelDoNotPrintTitle", resourceCulture);

        public static string LabelEmail => ResourceManager.GetString("LabelEmail", resourceCulture);

        public static string LabelGoals => ResourceManager.GetString("LabelGoals", resourceCulture);

        public static string LabelKey => ResourceManager.GetString("LabelKey", resourceCulture);

        public static string LabelVersion => ResourceManager.GetString("LabelVersion", resourceCulture);

        public static string MenuAbout => ResourceManager.GetString("MenuAbout", resourceCulture);

        public static string MenuActivate => ResourceManager.GetString("MenuActivate", resourceCulture);

        public static string MenuAreas => ResourceManager.GetString("MenuAreas", resourceCulture);

        public static string MenuClose => ResourceManager.GetString("MenuClose", resourceCulture);

        public static string MenuCollections => ResourceManager.GetString("MenuCollections", resourceCulture);

        public static string MenuImport => ResourceManager.GetString("MenuImport", resourceCulture);

        public static string MenuLanguage => ResourceManager.GetString("MenuLanguage", resourceCulture);

        public static string MenuLanguage_English => ResourceManager.GetString("MenuLanguage_English", resourceCulture);

        public static string MenuLanguage_Russian => ResourceManager.GetString("MenuLanguage_Russian", resourceCulture);

        public static string MenuPrint => ResourceManager.GetString("MenuPrint", resourceCulture);

        public static string MenuQuit => ResourceManager.GetString("MenuQuit", resourceCulture);

        public static string MenuRandomGoal => ResourceManager.GetString("MenuRandomGoal", resourceCulture);

        public static string OrderUrl => ResourceManager.GetString("OrderUrl", resourceCulture);

        public static string Status_1 => ResourceManager.GetString("Status_1", resourceCulture);

        public static string Status_2 => ResourceManager.GetString("Status_2", resourceCulture);

        public static string Status_3 => ResourceManager.GetString("Status_3", resourceCulture);

        public static string Status_4 => ResourceManager.GetString("Status_4", resourceCulture);

        public static string Status_5 => ResourceManager.GetString("Status_5", resourceCulture);

        public static string Status_6 => ResourceManager.GetString("Status_6", resourceCulture);

        public static string Status_7 => ResourceManager.GetString("Status_7", resourceCulture);

        public static string Status_8 => ResourceManager.GetString("Status_8", resourceCulture);

        public static string Status_9 => ResourceManager.GetString("Status_9", resourceCulture);

        public static string TextAboutWarning => ResourceManager.GetString("TextAboutWarning", resourceCulture);

        public static string TextAreas => ResourceManager.GetString("TextAreas", resourceCulture);

        public static string TextCheckingInternetConnection => ResourceManager.GetString("TextCheckingInternetConnection", resourceCulture);

        public static string TextCheckingInternetConnection_Detected => ResourceManager.GetString("TextCheckingInternetConnection_Detected", resourceCulture);

        public static string TextCheckingInternetConnection_NotDetected => ResourceManager.GetString("TextCheckingInternetConnection_NotDetected", resourceCulture);

        public static string TextCopyright => ResourceManager.GetString("TextCopyright", resourceCulture);

        public static string TextDeleteProject => ResourceManager.GetString("TextDeleteProject", resourceCulture);

        public static string TextDeleteProjectQuestion => ResourceManager.GetString("TextDeleteProjectQuestion", resourceCulture);

        public static string TextLayout => ResourceManager.GetString("TextLayout", resourceCulture);

        public static string TextNewArea => ResourceManager.GetString("TextNewArea", resourceCulture);

        public static string TextNewCollection => ResourceManager.GetString("TextNewCollection", resourceCulture);

        public static string TextNewProject => ResourceManager.GetString("TextNewProject", resourceCulture);

        public static string TextNoUncompletedGoals => ResourceManager.GetString("TextNoUncompletedGoals", resourceCulture);

        public static string TextOptions => ResourceManager.GetString("TextOptions", resourceCulture);

        public static string TextPrint => ResourceManager.GetString("TextPrint", resourceCulture);

        public static string TextRegisteredTo => ResourceManager.GetString("TextRegisteredTo", resourceCulture);

        public static string TextTaskOrganizer => ResourceManager.GetString("TextTaskOrganizer", resourceCulture);

        public static string TextThankYou => ResourceManager.GetString("TextThankYou", resourceCulture);

        public static string TextTrialNeedActivate => ResourceManager.GetString("TextTrialNeedActivate", resourceCulture);

        public static string TextUnableToConnectToServer => ResourceManager.GetString("TextUnableToConnectToServer", resourceCulture);

        public static string TextUnregisteredVersion => ResourceManager.GetString("TextUnregisteredVersion", resourceCulture);

        public static string TextUrlWebSite => ResourceManager.GetString("TextUrlWebSite", resourceCulture);

        public static string TrialEnded => ResourceManager.GetString("TrialEnded", resourceCulture);

        public static string UrlWebSite => ResourceManager.GetString("UrlWebSite", resourceCulture);

        public static string WebSiteUrl => ResourceManager.GetString("WebSiteUrl", resourceCulture);

        public static string WindowTitleAbout => ResourceManager.GetString("WindowTitleAbout", resourceCulture);

        public static string WindowTitleActivation => ResourceManager.GetString("WindowTitleActivation", resourceCulture);

        public static string WindowTitleActivations => ResourceManager.GetString("WindowTitleActivations", resourceCulture);

        public static string WindowTitlePrintPreview => ResourceManager.GetString("WindowTitlePrintPreview", resourceCulture);

        public static string WindowTitleYourGoalsFor => ResourceManager.GetString("WindowTitleYourGoalsFor", resourceCulture);
    }
}
