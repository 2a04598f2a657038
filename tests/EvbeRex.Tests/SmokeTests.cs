using Xunit;

namespace EvbeRex.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void PluginCatalogSearchesTheProgram()
        {
            var catalog = new ZENVAREL.ServicesModel.Plugins.PluginCatalog();
            catalog.Search(typeof(ZENVAREL.ServicesModel.Plugins.PluginCatalog).Assembly);
        }
    }
}
