/*
 * A Windows Forms window that turns a regression XML file into several output files written beside
 * it. Convert first checks that the input and the stylesheets and specification file next to the
 * executable exist. It then runs three XSLT transformations to write the mps, ebs and Excel XML
 * files. Next it loads the new mps file into the Xlp library, sorts its INITIAL variables into
 * four collections, and saves an xlp file and an algebraic text file. Last, it scans the mps text
 * for mismatches between its BOUNDS, INITIAL and XLINEAR sections and shows one message box for
 * each problem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;

using BelneLia.Common.Library;
using BelneLia.Ethylene.Maths.Xlp;

namespace BelneLia.Ethylene.MpsConverter
{
	/// <summary>
	/// The main form for the MpsConverter tool that converts regression files into mps (matrix generator) files, Excel files, and xlp files.
	/// </summary>
	public class MainForm:Form
	{
		#region Fields

		private IContainer components;
		private Label label1;
		private Label label2;
		/// <summary>
		/// Bound to the RegressionDataFile setting, so it starts with the last saved path and is
		/// written back on close.
		/// </summary>
		private TextBox tbInput;
		private Button bBrowse;
		/// <summary>
		/// Its Text is passed to every XsltFunctions instance and is also saved to the SpyroVersion
		/// setting when the form closes.
		/// </summary>
		private ComboBox cbSpyro;
		private Button bClose;
		private Button bConvert;
		private OpenFileDialog openRegressionFileDialog;
		private Label label3;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusLabel;
		/// <summary>
		/// Starts checked; its state is read once for each transformation and handed to
		/// XsltFunctions.
		/// </summary>
		private CheckBox protectCheckBox;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the main form.
		/// </summary>
		public MainForm()
		{
			// Also creates the data bindings that fill tbInput and cbSpyro from the saved
			// settings.
			InitializeComponent();
		}

		#endregion

		#region Event Handlers

		private void bClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// AppSettings returns null for a missing key, so ConvertToBinary then throws when it
		/// parses or lowercases that value.
		/// </summary>
		private static string Config(string name)
		{
			return ConfigurationManager.AppSettings[name];
		}

		private void bBrowse_Click(object sender, EventArgs e)
		{
			// Cancelling the dialog leaves the previous path in the text box.
			if(
				this.openRegressionFileDialog.ShowDialog(this)==DialogResult.OK)
			{
				this.tbInput.Text=this.openRegressionFileDialog.FileName;
			}
		}

		private void Status(string text)
		{
			this.statusLabel.Text=text;
			// Forces the strip to repaint at once, because the conversion runs on the UI thread
			// and the new text would otherwise not show until the handler returns.
			this.statusStrip1.Update();
		}

		private void bConvert_Click(object sender, EventArgs e)
		{
			this.Status(Properties.Resources.CheckingFiles);
			string regressionFile=this.tbInput.Text;
			string transformationFile=Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Regression.Mps.Xslt");
			// ChangeExtension replaces only the last extension, so C:\d\plant.regression.xml gives
			// plant.regression.mps, plant.regression.Excel.xml and plant.regression.algebraic.txt
			// in C:\d.
			string mpsFile=Path.ChangeExtension(regressionFile, ".mps");
			string excelFile=Path.ChangeExtension(regressionFile, ".Excel.xml");
			string excelTransformationFile=Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Excel.Xslt");
			string spyroFile=Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SpyroSpecification.xml");
			string algebraicFile=Path.ChangeExtension(regressionFile, ".algebraic.txt");

			// The checks stop at the first missing file, so the user sees only one error per
			// click.
			if(
				!File.Exists(regressionFile))
			{
				Support.MessageBoxShow(
					this,
					string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoRegressionFile, regressionFile),
					Properties.Resources.InvalidSettings,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(
				!File.Exists(transformationFile))
			{
				Support.MessageBoxShow(
					this,
					string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoTransformationFile, transformationFile),
					Properties.Resources.InvalidSettings,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(
				!File.Exists(excelTransformationFile))
			{
				Support.MessageBoxShow(
					this,
					string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoExcelFile, excelTransformationFile),
					Properties.Resources.InvalidSettings,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(
				!File.Exists(spyroFile))
			{
				Support.MessageBoxShow(
					this,
					string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoSpyroFile, spyroFile),
					Properties.Resources.InvalidSettings,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Only the mps file gets an overwrite prompt, and any answer other than OK stops
			// before anything is written. The other outputs are replaced without asking.
			if(
				File.Exists(mpsFile) &&
				Support.MessageBoxShow(
					this,
					string.Format(CultureInfo.CurrentCulture, Properties.Resources.OutputFileExists, mpsFile),
					Properties.Resources.OutputFileExistsCaption,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question)!=DialogResult.OK)
			{
				return;
			}

			// The finally block clears the wait cursor even when a step throws. The exception
			// still leaves the handler, so the checks and the completion message run only after
			// every file has been written.
			this.UseWaitCursor=true;
			string ebsFile;
			string xlpFile;
			try
			{
				this.Status(Properties.Resources.GeneratingMpsFile);
				this.ProcessTransformation(regressionFile, transformationFile, mpsFile, spyroFile);
				// Reuses transformationFile for the ebs stylesheet. This file is not part of the
				// up-front existence checks, so a missing file surfaces as a load exception here.
				transformationFile=Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Regression.Ebs.Xslt");
				ebsFile=Path.ChangeExtension(regressionFile, ".ebs");
				this.Status(Properties.Resources.GeneratingEbsFile);
				this.ProcessTransformation(regressionFile, transformationFile, ebsFile, spyroFile);
				this.Status(Properties.Resources.GeneratingExcelFile);
				this.ProcessTransformation(regressionFile, excelTransformationFile, excelFile, spyroFile);
				xlpFile=Path.ChangeExtension(regressionFile, ".xlp");
				this.Status(Properties.Resources.GeneratingXlpFile);
				// Must follow the mps transformation, because it reads the mps file that was just
				// written.
				ConvertToBinary(mpsFile, xlpFile, spyroFile, algebraicFile);
				}
			finally
			{
				this.UseWaitCursor=false;
			}

			this.Status(Properties.Resources.CheckingValidity);
			// Runs after the wait cursor is cleared, because each problem it finds opens a modal
			// message box.
			this.CheckEquations(mpsFile);

			this.Status(string.Empty);
			// ebsFile and xlpFile are assigned here because control reaches this point only when
			// the try block completed.
			Support.MessageBoxShow(
				this,
				string.Format(CultureInfo.CurrentCulture, Properties.Resources.Generated, mpsFile, ebsFile, xlpFile, algebraicFile, excelFile),
				Properties.Resources.ConversionComplete,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void ProcessTransformation(string dataFile, string transformFile, string outputFile, string spyroFile)
		{
			XPathDocument data=new XPathDocument(dataFile);
			XslCompiledTransform trans=new XslCompiledTransform();
			trans.Load(transformFile);
			XPathDocument spyro=new XPathDocument(spyroFile);
			XsltArgumentList args=new XsltArgumentList();
			args.AddParam("spyro", string.Empty, spyro.CreateNavigator());
			args.AddExtensionObject(
				"http://www.belnelia.com/ethylene/mps",
				new XsltFunctions(this.cbSpyro.Text, outputFile, spyro.CreateNavigator(), data.CreateNavigator().SelectSingleNode("/regression/@controlUnits"), this.protectCheckBox.Checked));
			// The result is buffered in memory so that a leading UTF-8 byte order mark can be
			// dropped before the file is written.
			using(MemoryStream output=new MemoryStream())
			{
				trans.Transform(data.CreateNavigator(), args, output);
				output.Position=0;
				// The stream is skipped to position 3 only when all three bytes EF BB BF match.
				// Any mismatch rewinds to 0, so output starting with EF 41 is copied whole.
				if(output.ReadByte()==0xef)
				{
					// Found a byte that matches the first byte of a UTF-8 byte order mark.
					if(output.ReadByte()==0xbb)
					{
						// Found a byte that matches the second byte of a UTF-8 byte order mark.
						if(output.ReadByte()==0xbf)
						{
							// Found a byte that matches the third byte of a UTF-8 byte order mark.
							output.Position=3;
						}
						else
						{
							output.Position=0;
						}
					}
					else
					{
						output.Position=0;
					}
				}
				else
				{
					output.Position=0;
				}
				// File.Create truncates an existing file, and the copy starts at the position
				// chosen above.
				using(Stream file=File.Create(outputFile))
				{
					for(int val=output.ReadByte(); val>=0; val=output.ReadByte())
					{
						file.WriteByte((byte)val);
					}
				}
			}
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Saves the input path and the Spyro version, which are bound to these settings. Mono
			// raises no TextChanged when a drop-down list's selection changes, so the binding does
			// not carry the chosen version, and it is copied here.
			Properties.Settings.Default.SpyroVersion=this.cbSpyro.Text;
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Collection names, the two direction codes, the initial-section prefix, the suffixes and
		/// the fixed-input list all come from appSettings. The two input collections share
		/// inputDirection, and the two output collections share outputDirection.
		/// </summary>
		private static void ConvertToBinary(string mpsFile, string xlpFile, string spyroFile, string algebraicFile)
		{
			List<string> variables=new List<string>();
			string inputCompositionCollectionName=Config("inputCompositionCollectionName");
			string inputParameterCollectionName=Config("inputParameterCollectionName");
			string outputCompositionCollectionName=Config("outputCompositionCollectionName");
			string outputParameterCollectionName=Config("outputParameterCollectionName");
			int inputDirection=int.Parse(Config("inputDirection"), CultureInfo.InvariantCulture);
			int outputDirection=int.Parse(Config("outputDirection"), CultureInfo.InvariantCulture);
			XPathNavigator spyro=new XPathDocument(spyroFile).CreateNavigator();
			XlpManagerReference manager=XlpConnector.GetManagerReference();
			XlpBuilderReference builder=XlpConnector.GetBuilderReference(manager);
			XlpConnector.LoadFromFile(manager, mpsFile);
			XlpCollection inputComposition=XlpConnector.AddCollection(manager, inputCompositionCollectionName, inputDirection);
			XlpCollection inputParameter=XlpConnector.AddCollection(manager, inputParameterCollectionName, inputDirection);
			XlpCollection outputComposition=XlpConnector.AddCollection(manager, outputCompositionCollectionName, outputDirection);
			XlpCollection outputParameter=XlpConnector.AddCollection(manager, outputParameterCollectionName, outputDirection);
			// Gather all variable names.
			bool foundInitial=false;
			string initialPrefix=Config("initialPrefix");
			// A line starting with initialPrefix opens a section, and each following line that
			// begins with a space adds its first token. The first line that does not begin with a
			// space closes the section; an empty line closes it too. For example, lines " A_in 5"
			// and " B_out 2" add A_in and B_out.
			foreach(string line in File.ReadAllLines(mpsFile))
			{
				if(
					line.StartsWith(initialPrefix))
				{
					foundInitial=true;
				}
				else if(
					foundInitial)
				{
					if(
						line.StartsWith(" "))
					{
						variables.Add(line.Trim().Split(' ')[0]);
					}
					else
					{
						foundInitial=false;
					}
				}
			}
			// Both the list and each base name are lowercased, so the comparison ignores case.
			List<string> fixedInputs=new List<string>(Config("fixedInputs").ToLowerInvariant().Split(','));
			string inputSuffix=Config("inputSuffix");
			string outputSuffix=Config("outputSuffix");
			foreach(string variable in variables)
			{
				// The base name is the text before the last underscore, so ETHANE_x_in gives
				// ETHANE_x. Names with no underscore, or with one only at position 0, are skipped.
				// Names matching neither suffix are also left out of every collection.
				int index=variable.LastIndexOf('_');
				if(
					index>0)
				{
					string baseName=variable.Substring(0, index);
					if(
						!fixedInputs.Contains(baseName.ToLowerInvariant()))
					{
						if(
							variable.EndsWith(inputSuffix))
						{
							// A base name present as a component key anywhere in the specification
							// goes into a composition collection; otherwise it goes into a
							// parameter collection.
							if(
								spyro.Select("//component[@key='"+baseName+"']").Count>0)
							{
								XlpConnector.AddVariableToCollection(manager, builder, inputComposition, variable);
							}
							else
							{
								XlpConnector.AddVariableToCollection(manager, builder, inputParameter, variable);
							}
						}
						else if(
							variable.EndsWith(outputSuffix))
						{
							if(
								spyro.Select("//component[@key='"+baseName+"']").Count>0)
							{
								XlpConnector.AddVariableToCollection(manager, builder, outputComposition, variable);
							}
							else
							{
								XlpConnector.AddVariableToCollection(manager, builder, outputParameter, variable);
							}
						}
					}
				}
			}
			// Save the file.
			XlpConnector.SaveToFile(manager, xlpFile);
			// A null or empty path skips the algebraic rendering; the xlp file is still saved.
			if(
				!string.IsNullOrEmpty(algebraicFile))
			{
				XlpConnector.RenderAlgebraic(manager, algebraicFile);
			}
		}

		/// <summary>
		/// Section headers must match BOUNDS, INITIAL or XLINEAR exactly, and a section's entries
		/// are the consecutive lines that begin with a space.
		/// </summary>
		private void CheckEquations(string fileName)
		{
			string[] lines=File.ReadAllLines(fileName);
			List<string> initializedVariables=new List<string>();
			List<string> boundedVariables=new List<string>();

			// Get bounded variables.
			for(int line=0; line<lines.Length; )
			{
				if(
					lines[line]=="BOUNDS")
				{
					// The inner loop stops on the first line that does not begin with a space, and
					// the outer loop does not advance past it. That line is therefore tested as
					// the next header, so an INITIAL header directly after the BOUNDS lines is
					// still recognised.
					for(line+=1; line<lines.Length && lines[line][0]==' '; line++)
					{
						string values=lines[line].Trim();
						// The first two tokens are discarded and the third is kept as the
						// variable, so " UP BND X_in 10" yields X_in.
						StringFunctions.Token(ref values, ' ');
						StringFunctions.Token(ref values, ' ');
						string variable=StringFunctions.Token(ref values, ' ');
						if(
							!boundedVariables.Contains(variable))
						{
							boundedVariables.Add(variable);
						}
					}
				}
				else if(
					lines[line]=="INITIAL")
				{
					for(line+=1; line<lines.Length && lines[line][0]==' '; line++)
					{
						string values=lines[line].Trim();
						// Duplicates are kept on purpose so that the duplicate check below can
						// find them.
						initializedVariables.Add(StringFunctions.Token(ref values, ' '));
					}
				}
				else
				{
					line++;
				}
			}
			this.Status(Properties.Resources.CheckingBoundedVariables);
			// Check initialized variables are bounded.
			for(int index=0; index<initializedVariables.Count; index++)
			{
				if(
					!boundedVariables.Contains(initializedVariables[index]))
				{
					Support.MessageBoxShow(
						this,
						string.Format(CultureInfo.CurrentCulture, Properties.Resources.InitialVariableNotBounded, initializedVariables[index]),
						Properties.Resources.EquationProblem);
				}
			}
			// Check duplicate initializations.
			this.Status(Properties.Resources.CheckingDuplicateVariables);
			// Every pair is compared, so a name that appears three times produces three messages,
			// for pairs (0,1), (0,2) and (1,2).
			for(int index=0; index<initializedVariables.Count-1; index++)
			{
				for(int index1=index+1; index1<initializedVariables.Count; index1++)
				{
					if(
						initializedVariables[index]==initializedVariables[index1])
					{
						Support.MessageBoxShow(
							this,
							string.Format(CultureInfo.CurrentCulture, Properties.Resources.DuplicateVariable, initializedVariables[index]),
							Properties.Resources.EquationProblem);
					}
				}
			}
			// Check bounded variables are initialized.
			this.Status(Properties.Resources.CheckingInitialisedVariables);
			for(int index=0; index<boundedVariables.Count; index++)
			{
				if(
					!initializedVariables.Contains(boundedVariables[index]))
				{
					Support.MessageBoxShow(
						this,
						string.Format(CultureInfo.CurrentCulture, Properties.Resources.BoundedVariableNotInitialised, boundedVariables[index]),
						Properties.Resources.EquationProblem);
				}
			}
			// Check equations do not use uninitialized variables.
			this.Status(Properties.Resources.CheckingEquationsUsingInitialisedVariables);
			for(int line=0; line<lines.Length; )
			{
				if(
					lines[line]=="XLINEAR")
				{
					for(line+=1; line<lines.Length && lines[line][0]==' '; line++)
					{
						string values=lines[line].Trim();
						// Drops the first token and trims extra spaces, then takes the equation
						// name, skips one more token, and treats each remaining token as a
						// variable that must appear in INITIAL.
						StringFunctions.Token(ref values, ' ');
						values=values.Trim();
						string equationName=StringFunctions.Token(ref values, ' ');
						StringFunctions.Token(ref values, ' ');
						while(
							!string.IsNullOrEmpty(values))
						{
							string variable=StringFunctions.Token(ref values, ' ');
							if(
								!initializedVariables.Contains(variable))
							{
								Support.MessageBoxShow(
									this,
									string.Format(CultureInfo.CurrentCulture, Properties.Resources.EquationContainsUninitialisedVariable, equationName, variable),
									Properties.Resources.EquationProblem);
							}
						}
					}
				}
				else
				{
					line++;
				}
			}
			// Check variables are used.
			this.Status(Properties.Resources.CheckingVariablesUsedByEquations);
			foreach(string variable in initializedVariables)
			{
				bool used=false;
				// The outer loop stops as soon as used is set, because the break leaves only the
				// inner loop.
				for(int line=0; line<lines.Length && !used; )
				{
					if(
						lines[line]=="XLINEAR")
					{
						for(line+=1; line<lines.Length && lines[line][0]==' '; line++)
						{
							if(
								(lines[line]+" ").IndexOf(" "+variable+" ")>0)
							{
								used=true;
								break;
							}
						}
					}
					else
					{
						line++;
					}
				}
				if(
					!used)
				{
					Support.MessageBoxShow(
						this,
						string.Format(CultureInfo.CurrentCulture, Properties.Resources.VariableNotPresentInAnyEquation, variable),
						Properties.Resources.EquationProblem);
				}
			}
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			bool foundFirst=false;
			// The first argument is the executable path and is skipped. Of the later arguments,
			// each existing directory or file overrides the earlier ones, so the last valid one
			// wins.
			foreach(string item in Environment.GetCommandLineArgs())
			{
				if(
					foundFirst)
				{
					if(
						Directory.Exists(item))
					{
						this.openRegressionFileDialog.InitialDirectory=item;
					}
					else if(
						File.Exists(item))
					{
						this.openRegressionFileDialog.InitialDirectory=Path.GetDirectoryName(item);
						// Only the dialog is preset; tbInput is unchanged until the user accepts
						// the Browse dialog.
						this.openRegressionFileDialog.FileName=item;
					}
				}
				else
				{
					foundFirst=true;
				}
			}
		}
		#endregion

		#region Designed Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources=new ComponentResourceManager(typeof(MainForm));
			this.label1=new Label();
			this.label2=new Label();
			this.bBrowse=new Button();
			this.bClose=new Button();
			this.bConvert=new Button();
			this.openRegressionFileDialog=new OpenFileDialog();
			this.cbSpyro=new ComboBox();
			this.tbInput=new TextBox();
			this.label3=new Label();
			this.statusStrip1=new StatusStrip();
			this.statusLabel=new ToolStripStatusLabel();
			this.protectCheckBox=new CheckBox();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name="label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name="label2";
			// 
			// bBrowse
			// 
			resources.ApplyResources(this.bBrowse, "bBrowse");
			this.bBrowse.Name="bBrowse";
			this.bBrowse.UseVisualStyleBackColor=true;
			this.bBrowse.Click+=new EventHandler(this.bBrowse_Click);
			// 
			// bClose
			// 
			resources.ApplyResources(this.bClose, "bClose");
			this.bClose.Name="bClose";
			this.bClose.UseVisualStyleBackColor=true;
			this.bClose.Click+=new EventHandler(this.bClose_Click);
			// 
			// bConvert
			// 
			resources.ApplyResources(this.bConvert, "bConvert");
			this.bConvert.Name="bConvert";
			this.bConvert.UseVisualStyleBackColor=true;
			this.bConvert.Click+=new EventHandler(this.bConvert_Click);
			// 
			// openRegressionFileDialog
			// 
			this.openRegressionFileDialog.DefaultExt="regression.xml";
			resources.ApplyResources(this.openRegressionFileDialog, "openRegressionFileDialog");
			this.openRegressionFileDialog.SupportMultiDottedExtensions=true;
			// 
			// cbSpyro
			// 
			this.cbSpyro.DataBindings.Add(new Binding("Text", global::BelneLia.Ethylene.MpsConverter.Properties.Settings.Default, "SpyroVersion", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbSpyro.DropDownStyle=ComboBoxStyle.DropDownList;
			this.cbSpyro.FormattingEnabled=true;
			this.cbSpyro.Items.AddRange(new object[] {
            resources.GetString("cbSpyro.Items"),
            resources.GetString("cbSpyro.Items1"),
            resources.GetString("cbSpyro.Items2")});
			resources.ApplyResources(this.cbSpyro, "cbSpyro");
			this.cbSpyro.Name="cbSpyro";
			this.cbSpyro.Text=global::BelneLia.Ethylene.MpsConverter.Properties.Settings.Default.SpyroVersion;
			// 
			// tbInput
			// 
			resources.ApplyResources(this.tbInput, "tbInput");
			this.tbInput.DataBindings.Add(new Binding("Text", global::BelneLia.Ethylene.MpsConverter.Properties.Settings.Default, "RegressionDataFile", true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbInput.Name="tbInput";
			this.tbInput.Text=global::BelneLia.Ethylene.MpsConverter.Properties.Settings.Default.RegressionDataFile;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name="label3";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.statusLabel});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name="statusStrip1";
			// 
			// statusLabel
			// 
			this.statusLabel.Name="statusLabel";
			resources.ApplyResources(this.statusLabel, "statusLabel");
			// 
			// protectCheckBox
			// 
			resources.ApplyResources(this.protectCheckBox, "protectCheckBox");
			this.protectCheckBox.Checked=true;
			this.protectCheckBox.CheckState=CheckState.Checked;
			this.protectCheckBox.Name="protectCheckBox";
			this.protectCheckBox.UseVisualStyleBackColor=true;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode=AutoScaleMode.Font;
			this.Controls.Add(this.protectCheckBox);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.bConvert);
			this.Controls.Add(this.bClose);
			this.Controls.Add(this.cbSpyro);
			this.Controls.Add(this.bBrowse);
			this.Controls.Add(this.tbInput);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name="MainForm";
			this.Shown+=new EventHandler(this.MainForm_Shown);
			this.FormClosed+=new FormClosedEventHandler(this.MainForm_FormClosed);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
