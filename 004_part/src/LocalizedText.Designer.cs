[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class LocalizedText {
    
    private static global::System.Resources.ResourceManager resourceManager;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal LocalizedText() {
    }
    
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if ((resourceManager == null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(m.bm(771689553), typeof(LocalizedText).Assembly);
            resourceManager = temp;
        }
        return resourceManager;
    }
    
    internal static global::System.Globalization.CultureInfo GetResourceCulture() {
        return resourceCulture;
    }
    
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture) {
        resourceCulture = culture;
    }
}
