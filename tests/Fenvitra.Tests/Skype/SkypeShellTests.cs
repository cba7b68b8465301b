using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenvitra.Skype.Settings;
using Xunit;
using static Fenvitra.Tests.Skype.SkypeShellRun;

namespace Fenvitra.Tests.Skype
{
    public class SkypeShellTests
    {
        [Fact]
        public void StartShowsTheContactsOfTheSettingsFile()
        {
            using (var run = new SkypeShellRun(Settings(Contact("Anna", "anna.s", Keys.A), Contact("Bertil", "bertil.b", Keys.B))))
            {
                Assert.Equal(new[] { "Anna", "Bertil" }, Run(() => run.Menu.SkypeContacts.Select(c => c.Name).ToArray()));
                Assert.Equal(2, Run(() => run.Tiles().Count()));
            }
        }
    }
}
