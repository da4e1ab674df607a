/*
 * Drives the main form end to end on a temporary copy of the example regression file and checks
 * what Convert writes: the .mps, .ebs, Excel XML, .xlp and algebraic files, and the message boxes
 * shown on the way. FormDriver answers each box and returns its texts, so each expected list ends
 * with "Generated." once the checks before it have reported.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using Xunit;

namespace BelneLia.Ethylene.MpsConverter.Tests
{
	public class ConvertTests
	{
		/// <summary>
		/// The example is read from beside the test executable and is only ever copied, so each
		/// test starts from the same input.
		/// </summary>
		private static string Example => Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ethane.regression.xml");

		[Fact]
		public void ConvertWritesTheFiveFilesAndFindsNoProblemInTheExample()
		{
			using (FormDriver driver = new FormDriver())
			{
				string file = driver.UseCopyOf(Example);
				driver.Control<ComboBox>("cbSpyro").SelectedItem = "7.0";
				Assert.Equal(new[] { "Generated." }, driver.Click("bConvert"));

				string mps = File.ReadAllText(Path.ChangeExtension(file, ".mps"));
				Assert.Contains("\n LO BND CONTROL_IN 8.2\n UP BND CONTROL_IN 8.6\n", mps);
				Assert.Contains("\n CONTROL_IN 8.4\n", mps);
				Assert.Contains("\n X ETHYLENE_OUTPUT -1 ETHYLENE_OUT\n X ETHYLENE_OUTPUT -34\n X ETHYLENE_OUTPUT 8 CONTROL_IN\n X ETHYLENE_OUTPUT -0.4 CONTROL_IN CONTROL_IN\n X ETHYLENE_OUTPUT 0.05 ETHANE_IN SHC_IN\n", mps);
				Assert.Contains(" E PROPYLENE_OUTPUT\n", mps);
				string ebs = File.ReadAllText(Path.ChangeExtension(file, ".ebs"));
				// The .ebs input line holds the inverse of each unit set's export: DegC exports
				// kelvin as K * 1 - 273.15, so the input conversion is 1 and 273.15; WtPercent
				// exports * 100, so the input uses 0.01 and 0.
				Assert.StartsWith("* ethane.regression\nMODEL " + Path.ChangeExtension(file, ".xlp") + "\nINPUT CONTROL_IN 1 273.15\n", ebs);
				Assert.Contains("\nINPUT ETHANE_IN 0.01 0\n", ebs);
				// Outputs keep the export direction (WtPercent: 100, 0); the last field is 0 here
				// with protect checked and 1 when it is unchecked.
				Assert.Contains("\nOUTPUT ETHYLENE_OUT 100 0 0\n", ebs);
				string excel = File.ReadAllText(Path.ChangeExtension(file, ".Excel.xml"));
				Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", excel);
				Assert.Matches("ETHANE</Data>\\s*</Cell>\\s*<Cell>\\s*<Data ss:Type=\"String\">C2H6</Data>\\s*</Cell>\\s*<Cell>\\s*<Data ss:Type=\"Number\">30.07</Data>", excel);
				Assert.Equal("XLP1", new string(new BinaryReader(File.OpenRead(Path.ChangeExtension(file, ".xlp"))).ReadChars(4)));
				string algebraic = File.ReadAllText(Path.ChangeExtension(file, ".algebraic.txt"));
				// The first term keeps its own sign and later terms print a sign and the absolute
				// value, so -34 renders as "- 34".
				Assert.Contains("ETHYLENE_OUTPUT: -1 ETHYLENE_OUT - 34 + 8 CONTROL_IN - 0.4 CONTROL_IN*CONTROL_IN", algebraic);
				Assert.Contains("8.2 <= CONTROL_IN <= 8.6 (initial 8.4)", algebraic);
				// Collection directions are 1 for inputs and 2 for outputs; OutputParameters is
				// written even when empty.
				Assert.Contains("InputComposition (1): ETHANE_IN PROPANE_IN\n", algebraic);
				Assert.Contains("InputParameters (1): CONTROL_IN SHC_IN\n", algebraic);
				Assert.Contains("OutputComposition (2): ETHYLENE_OUT PROPYLENE_OUT\n", algebraic);
				Assert.Contains("OutputParameters (2): \n", algebraic);
			}
		}

		[Fact]
		public void ElementCountCountsAnAtomThatFollowsItself()
		{
			XsltFunctions functions = new XsltFunctions("7.0", "run.mps", new XPathDocument(new StringReader("<spyro/>")).CreateNavigator(), null, false);
			// The two O atoms stand next to each other in CH3COOH, and each is counted, giving 2.
			Assert.Equal(2, functions.ElementCount("CH3COOH", "O"));
		}

		[Fact]
		public void SpyroVersionFiltersCorrelationsAndProtectChoosesTheConstraint()
		{
			using (FormDriver driver = new FormDriver())
			{
				string file = driver.UseCopyOf(Example);
				driver.Control<ComboBox>("cbSpyro").SelectedItem = "6.5";
				driver.Control<CheckBox>("protectCheckBox").Checked = false;
				// Under 6.5 the PROPYLENE correlation is filtered out by its versions, so
				// PROPYLENE_OUT is reported unused before generation.
				Assert.Equal(new[] { "Variable PROPYLENE_OUT is in the tool zone 6 but not present in any equations.", "Generated." }, driver.Click("bConvert"));

				Assert.DoesNotContain("PROPYLENE_OUTPUT", File.ReadAllText(Path.ChangeExtension(file, ".mps")));
				Assert.DoesNotContain("PROPYLENE_Output", File.ReadAllText(Path.ChangeExtension(file, ".Excel.xml")));
				Assert.Contains("\nOUTPUT ETHYLENE_OUT 100 0 1\n", File.ReadAllText(Path.ChangeExtension(file, ".ebs")));
			}
		}

		[Fact]
		public void ConvertWritesNothingForAMissingFileOrARefusedOverwrite()
		{
			using (FormDriver driver = new FormDriver())
			{
				string file = driver.UseCopyOf(Example);
				File.Delete(file);
				// The copied input was deleted, so an empty folder shows that nothing was written.
				Assert.Equal(new[] { "You must define a regression input file." }, driver.Click("bConvert"));
				Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(file)));

				File.Copy(Example, file);
				File.WriteAllText(Path.ChangeExtension(file, ".mps"), "kept");
				// Cancel refuses the overwrite; the expected text holds a backslash and n as two
				// characters.
				Assert.Equal(new[] { "The output file (" + Path.ChangeExtension(file, ".mps") + ") already exists.\\nDo you want to overwrite it." }, driver.Click("bConvert", DialogResult.Cancel));
				Assert.Equal("kept", File.ReadAllText(Path.ChangeExtension(file, ".mps")));
				// Only the copied input and the kept .mps remain.
				Assert.Equal(2, Directory.GetFiles(Path.GetDirectoryName(file)).Length);
			}
		}

		[Fact]
		public void TheChecksReportEachProblemOfTheEquations()
		{
			using (FormDriver driver = new FormDriver())
			{
				string file = driver.UseCopyOf(Example);
				// Each element triggers one check: A lacks bounds, B appears twice, Z is used but
				// never declared, and U is bounded but unused.
				File.WriteAllText(file,
					"<regression>" +
					"<variable name='A'/>" +
					"<variable name='B' lower='1' upper='2'/><variable name='B' lower='1' upper='2'/>" +
					"<variable name='U' lower='1' upper='2'/>" +
					"<variable name='Y_Output' lower='1' upper='2'/>" +
					"<correlation name='Y_Output' versions='7.0'><term name1='A' name2='B' coefficient='1'/><term name1='Z' coefficient='2'/></correlation>" +
					"</regression>");
				driver.Control<ComboBox>("cbSpyro").SelectedItem = "7.0";
				Assert.Equal(new[]
				{
					"Initialised variable A_IN is not bounded in the tool zone 6.",
					"Item 'B_IN' is duplicated in the tool zone 6.",
					"The Y_OUTPUT equation uses variable Z_IN which is not initialised in the tool zone 6.",
					"Variable U_IN is in the tool zone 6 but not present in any equations.",
					"Generated.",
				}, driver.Click("bConvert"));
			}
		}
	}
}
