/*
 * Expects the generated resource manager to return null, not throw, for an unknown name.
 */
using Mage.Properties;
using Xunit;

namespace Mage.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void LookingUpAMissingResourceGivesNull()
        {
            Assert.Null(Resources.ResourceManager.GetString("Missing"));
        }
    }
}
