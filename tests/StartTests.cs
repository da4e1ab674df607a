/*
 * Checks that the main form opens with the settings saved before it and saves the chosen file and
 * Spyro version on close. Both tests write the shared user settings, which is why parallel tests
 * are disabled for the assembly.
 */
using System.Linq;
using System.Windows.Forms;
using BelneLia.Ethylene.MpsConverter.Properties;
using Xunit;

namespace BelneLia.Ethylene.MpsConverter.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheWindowOpensWithItsControlsAndTheSavedSettings()
		{
			// The settings are saved before FormDriver builds the form, so the form reads these
			// values when it opens.
			Settings.Default.RegressionDataFile = "/data/run.regression.xml";
			Settings.Default.SpyroVersion = "7.1";
			Settings.Default.Save();
			using (FormDriver driver = new FormDriver())
			{
				Assert.Equal("MPS Converter", driver.Form.Text);
				ComboBox spyro = driver.Control<ComboBox>("cbSpyro");
				Assert.Equal(new[] { "6.5", "7.0", "7.1" }, spyro.Items.Cast<string>());
				Assert.Equal("7.1", spyro.Text);
				Assert.Equal("/data/run.regression.xml", driver.Control<TextBox>("tbInput").Text);
				Assert.Equal("Convert", driver.Control<Button>("bConvert").Text);
				Assert.True(driver.Control<CheckBox>("protectCheckBox").Checked);
			}
		}

		[Fact]
		public void WhatIsChosenIsSavedOnClose()
		{
			using (FormDriver driver = new FormDriver())
			{
				driver.Control<TextBox>("tbInput").Text = "/data/chosen.regression.xml";
				driver.Control<ComboBox>("cbSpyro").SelectedItem = "6.5";
				driver.Click("bClose");
				Assert.False(driver.Form.Visible);
			}
			// The in-memory values are overwritten and then reloaded, so the asserts only pass if
			// the close stored the choices.
			Settings.Default.RegressionDataFile = string.Empty;
			Settings.Default.SpyroVersion = "7.0";
			Settings.Default.Reload();
			Assert.Equal("/data/chosen.regression.xml", Settings.Default.RegressionDataFile);
			Assert.Equal("6.5", Settings.Default.SpyroVersion);
		}
	}
}
