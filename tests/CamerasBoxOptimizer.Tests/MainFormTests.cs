using System.Windows.Forms;
using Xunit;

namespace CamerasBoxOptimizer.Tests
{
    /// <summary>
    /// The program's jobs, through MainForm as Program creates it.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void StartOpensTheMainWindow()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();

                Assert.True(form.Visible);
                Assert.Equal("Cameras Box Optimizer Sample", form.Text);
                Assert.Equal("Optimize Boxes", form.Controls["buttonOptimizeBoxes"].Text);
                Assert.IsType<TextBox>(form.Controls["textBox1"]);
            }
        }
    }
}
