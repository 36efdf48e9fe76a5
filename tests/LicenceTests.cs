/*
 * Checks that registering a key the licence server refuses leaves the form in trial mode, with the
 * refusal text and the key shown in the code box.
 */
using System.Windows.Forms;
using Xunit;

namespace ExMrp.Tests
{
    public class LicenceTests
    {
        // ライセンスサーバーは拒否する (届かない場合も同じ) ので、登録しても試用版のまま
        [Theory]
        [InlineData("SHORTKEY", "not found(000) : SHORTKEY")]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123", "not found(002):ABCDEFGHIJKLMNOPQRSTUVWXYZ0123")]
        public void Register_RefusedKeyLeavesTrial(string key, string shown)
        {
            using (var screen = new Screen())
            {
                screen.Get<TabControl>("tabControl1").SelectedIndex = 1;
                screen.Get<TextBox>("TB_licensecode").Text = key;
                screen.Click("BT_entry");

                Assert.Equal(shown, screen.Text("TB_licensecode"));
                Assert.Equal("試用版", screen.Text("TB_licence"));
                Assert.True(screen.Get<Button>("BT_entry").Enabled);
                Assert.False(screen.Get<Button>("BT_release").Enabled);
            }
        }
    }
}
