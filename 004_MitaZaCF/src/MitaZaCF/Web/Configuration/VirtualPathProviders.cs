using System.Collections.Generic;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// The assemblies of the virtualpathproviders element
    /// </summary>
    public sealed class VirtualPathProviders : List<string>
    {
        /// <summary>Path the provider assemblies are found in</summary>
        public string ProviderPath { get; internal set; }
    }
}
