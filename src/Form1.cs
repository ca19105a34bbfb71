/*
 * A two-tab Windows Forms window with input fields for maps and for mutators, each tab with five
 * language checkboxes, an "All" box, an output folder box with a "..." browse button, and Clear
 * and Generate buttons. On each tab, the "All" box and the single language boxes keep each other
 * in step through their Click handlers. Both browse buttons share one folder dialog and write the
 * chosen path into their own tab's output box. On load, a folder read from the registry replaces
 * the designer's default output paths when the key exists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SELRAZO
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label Style_Label;
		private System.Windows.Forms.RadioButton SinglePlayer_Radio;
		private System.Windows.Forms.RadioButton Multiplayer_Radio;
		private System.Windows.Forms.Label MapFile_Label;
		private System.Windows.Forms.TextBox MapFile_Text;
		private System.Windows.Forms.Label MapName_Label;
		private System.Windows.Forms.TextBox MapName_Text;
		private System.Windows.Forms.Label MapShort_Label;
		private System.Windows.Forms.TextBox MapShort_Text;
		private System.Windows.Forms.Label TopDown_Label;
		private System.Windows.Forms.TextBox TopDown_Text;
		private System.Windows.Forms.Label American_Label;
		private System.Windows.Forms.TabControl Maps_Tabs;
		private System.Windows.Forms.RichTextBox American_Text;
		private System.Windows.Forms.Label German_Label;
		private System.Windows.Forms.RichTextBox German_Text;
		private System.Windows.Forms.Button Clear_Button;
		private System.Windows.Forms.Button Generate_Button;
		private System.Windows.Forms.Label MutatorDescription_Label;
		private System.Windows.Forms.Label MutatorName_Label;
		private System.Windows.Forms.TabPage Mutator_Tab;
		private System.Windows.Forms.Button ClearMutators_Button;
		private System.Windows.Forms.RichTextBox MutatorDesc_Text;
		private System.Windows.Forms.TextBox MutatorName_Text;
		private System.Windows.Forms.Button GenerateMutators_Button;
		private System.Windows.Forms.CheckBox Int_Check;
		private System.Windows.Forms.CheckBox Det_Check;
		private System.Windows.Forms.CheckBox Itt_Check;
		private System.Windows.Forms.CheckBox Est_Check;
		private System.Windows.Forms.CheckBox MutEst_Check;
        
		private System.Windows.Forms.CheckBox MutItt_Check;
		private System.Windows.Forms.CheckBox MutDet_Check;
		private System.Windows.Forms.CheckBox MutInt_Check;
		private System.Windows.Forms.CheckBox Frt_Check;
		private System.Windows.Forms.CheckBox MutFrt_Check;
		/// <summary>
		/// Master box for the map tab's five language boxes, which it sets together when clicked.
		/// </summary>
		private System.Windows.Forms.CheckBox All_Check;
		/// <summary>
		/// Master box for the mutator tab's five language boxes.
		/// </summary>
		private System.Windows.Forms.CheckBox MutAll_Check;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem File_Menu;
		private System.Windows.Forms.MenuItem Exit_Menu;
		private System.Windows.Forms.MenuItem Help_Menu;
		private System.Windows.Forms.MenuItem About_Menu;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label MutClass_Name;
		private System.Windows.Forms.Label MapOutPath_label;
		private System.Windows.Forms.TextBox MapOutPath_Text;
		private System.Windows.Forms.Label MutOutPath_Label;
		private System.Windows.Forms.TextBox MutOutPath_Text;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// A single dialog instance used by both browse buttons.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposal of the designer container happens only on an explicit dispose, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.Maps_Tabs = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.MapOutPath_Text = new System.Windows.Forms.TextBox();
			this.MapOutPath_label = new System.Windows.Forms.Label();
			this.All_Check = new System.Windows.Forms.CheckBox();
			this.Frt_Check = new System.Windows.Forms.CheckBox();
			this.Est_Check = new System.Windows.Forms.CheckBox();
			this.Itt_Check = new System.Windows.Forms.CheckBox();
			this.Det_Check = new System.Windows.Forms.CheckBox();
			this.Int_Check = new System.Windows.Forms.CheckBox();
			this.Generate_Button = new System.Windows.Forms.Button();
			this.Clear_Button = new System.Windows.Forms.Button();
			this.German_Text = new System.Windows.Forms.RichTextBox();
			this.German_Label = new System.Windows.Forms.Label();
			this.American_Text = new System.Windows.Forms.RichTextBox();
			this.American_Label = new System.Windows.Forms.Label();
			this.TopDown_Text = new System.Windows.Forms.TextBox();
			this.TopDown_Label = new System.Windows.Forms.Label();
			this.MapShort_Text = new System.Windows.Forms.TextBox();
			this.MapShort_Label = new System.Windows.Forms.Label();
			this.MapName_Text = new System.Windows.Forms.TextBox();
			this.MapName_Label = new System.Windows.Forms.Label();
			this.MapFile_Text = new System.Windows.Forms.TextBox();
			this.MapFile_Label = new System.Windows.Forms.Label();
			this.Multiplayer_Radio = new System.Windows.Forms.RadioButton();
			this.SinglePlayer_Radio = new System.Windows.Forms.RadioButton();
			this.Style_Label = new System.Windows.Forms.Label();
			this.Mutator_Tab = new System.Windows.Forms.TabPage();
			this.button2 = new System.Windows.Forms.Button();
			this.MutOutPath_Text = new System.Windows.Forms.TextBox();
			this.MutOutPath_Label = new System.Windows.Forms.Label();
			this.MutClass_Name = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.MutAll_Check = new System.Windows.Forms.CheckBox();
			this.MutFrt_Check = new System.Windows.Forms.CheckBox();
			this.MutEst_Check = new System.Windows.Forms.CheckBox();
			this.MutItt_Check = new System.Windows.Forms.CheckBox();
			this.MutDet_Check = new System.Windows.Forms.CheckBox();
			this.MutInt_Check = new System.Windows.Forms.CheckBox();
			this.GenerateMutators_Button = new System.Windows.Forms.Button();
			this.ClearMutators_Button = new System.Windows.Forms.Button();
			this.MutatorDesc_Text = new System.Windows.Forms.RichTextBox();
			this.MutatorDescription_Label = new System.Windows.Forms.Label();
			this.MutatorName_Text = new System.Windows.Forms.TextBox();
			this.MutatorName_Label = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.File_Menu = new System.Windows.Forms.MenuItem();
			this.Exit_Menu = new System.Windows.Forms.MenuItem();
			this.Help_Menu = new System.Windows.Forms.MenuItem();
			this.About_Menu = new System.Windows.Forms.MenuItem();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.Maps_Tabs.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.Mutator_Tab.SuspendLayout();
			this.SuspendLayout();
			// 
			// Maps_Tabs
			// 
			this.Maps_Tabs.Controls.Add(this.tabPage1);
			this.Maps_Tabs.Controls.Add(this.Mutator_Tab);
			this.Maps_Tabs.Location = new System.Drawing.Point(0, 0);
			this.Maps_Tabs.Name = "Maps_Tabs";
			this.Maps_Tabs.SelectedIndex = 0;
			this.Maps_Tabs.Size = new System.Drawing.Size(400, 488);
			this.Maps_Tabs.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.button1);
			this.tabPage1.Controls.Add(this.MapOutPath_Text);
			this.tabPage1.Controls.Add(this.MapOutPath_label);
			this.tabPage1.Controls.Add(this.All_Check);
			this.tabPage1.Controls.Add(this.Frt_Check);
			this.tabPage1.Controls.Add(this.Est_Check);
			this.tabPage1.Controls.Add(this.Itt_Check);
			this.tabPage1.Controls.Add(this.Det_Check);
			this.tabPage1.Controls.Add(this.Int_Check);
			this.tabPage1.Controls.Add(this.Generate_Button);
			this.tabPage1.Controls.Add(this.Clear_Button);
			this.tabPage1.Controls.Add(this.German_Text);
			this.tabPage1.Controls.Add(this.German_Label);
			this.tabPage1.Controls.Add(this.American_Text);
			this.tabPage1.Controls.Add(this.American_Label);
			this.tabPage1.Controls.Add(this.TopDown_Text);
			this.tabPage1.Controls.Add(this.TopDown_Label);
			this.tabPage1.Controls.Add(this.MapShort_Text);
			this.tabPage1.Controls.Add(this.MapShort_Label);
			this.tabPage1.Controls.Add(this.MapName_Text);
			this.tabPage1.Controls.Add(this.MapName_Label);
			this.tabPage1.Controls.Add(this.MapFile_Text);
			this.tabPage1.Controls.Add(this.MapFile_Label);
			this.tabPage1.Controls.Add(this.Multiplayer_Radio);
			this.tabPage1.Controls.Add(this.SinglePlayer_Radio);
			this.tabPage1.Controls.Add(this.Style_Label);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(392, 462);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Maps";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(360, 344);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(24, 16);
			this.button1.TabIndex = 26;
			this.button1.Text = "...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// MapOutPath_Text
			// 
			this.MapOutPath_Text.Location = new System.Drawing.Point(84, 344);
			this.MapOutPath_Text.Name = "MapOutPath_Text";
			this.MapOutPath_Text.Size = new System.Drawing.Size(224, 20);
			this.MapOutPath_Text.TabIndex = 25;
			this.MapOutPath_Text.Text = "C:\\Program Files\\Ubisoft\\Gearbox Software\\BrothersInArms\\Maps";
			// 
			// MapOutPath_label
			// 
			this.MapOutPath_label.Location = new System.Drawing.Point(8, 344);
			this.MapOutPath_label.Name = "MapOutPath_label";
			this.MapOutPath_label.Size = new System.Drawing.Size(104, 24);
			this.MapOutPath_label.TabIndex = 24;
			this.MapOutPath_label.Text = "File Output Path";
			this.MapOutPath_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// All_Check
			// 
			this.All_Check.Location = new System.Drawing.Point(168, 400);
			this.All_Check.Name = "All_Check";
			this.All_Check.Size = new System.Drawing.Size(56, 24);
			this.All_Check.TabIndex = 23;
			this.All_Check.Text = "All";
			this.All_Check.Click += new System.EventHandler(this.All_Check_CheckedChanged);
			// 
			// Frt_Check
			// 
			this.Frt_Check.Location = new System.Drawing.Point(304, 376);
			this.Frt_Check.Name = "Frt_Check";
			this.Frt_Check.Size = new System.Drawing.Size(64, 24);
			this.Frt_Check.TabIndex = 22;
			this.Frt_Check.Text = "French";
			this.Frt_Check.Click += new System.EventHandler(this.CheckChanged);
			// 
			// Est_Check
			// 
			this.Est_Check.Location = new System.Drawing.Point(232, 376);
			this.Est_Check.Name = "Est_Check";
			this.Est_Check.Size = new System.Drawing.Size(64, 24);
			this.Est_Check.TabIndex = 21;
			this.Est_Check.Text = "Spanish";
			this.Est_Check.Click += new System.EventHandler(this.CheckChanged);
			// 
			// Itt_Check
			// 
			this.Itt_Check.Location = new System.Drawing.Point(168, 376);
			this.Itt_Check.Name = "Itt_Check";
			this.Itt_Check.Size = new System.Drawing.Size(56, 24);
			this.Itt_Check.TabIndex = 20;
			this.Itt_Check.Text = "Italian";
			this.Itt_Check.Click += new System.EventHandler(this.CheckChanged);
			// 
			// Det_Check
			// 
			this.Det_Check.Location = new System.Drawing.Point(96, 376);
			this.Det_Check.Name = "Det_Check";
			this.Det_Check.Size = new System.Drawing.Size(64, 24);
			this.Det_Check.TabIndex = 19;
			this.Det_Check.Text = "German";
			this.Det_Check.Click += new System.EventHandler(this.CheckChanged);
			// 
			// Int_Check
			// 
			this.Int_Check.Location = new System.Drawing.Point(24, 376);
			this.Int_Check.Name = "Int_Check";
			this.Int_Check.Size = new System.Drawing.Size(64, 24);
			this.Int_Check.TabIndex = 18;
			this.Int_Check.Text = "English";
			this.Int_Check.Click += new System.EventHandler(this.CheckChanged);
			// 
			// Generate_Button
			// 
			this.Generate_Button.Location = new System.Drawing.Point(248, 424);
			this.Generate_Button.Name = "Generate_Button";
			this.Generate_Button.Size = new System.Drawing.Size(120, 32);
			this.Generate_Button.TabIndex = 17;
			this.Generate_Button.Text = "Generate File";
			this.Generate_Button.Click += new System.EventHandler(this.Generate_Button_Click);
			// 
			// Clear_Button
			// 
			this.Clear_Button.Location = new System.Drawing.Point(8, 424);
			this.Clear_Button.Name = "Clear_Button";
			this.Clear_Button.Size = new System.Drawing.Size(120, 32);
			this.Clear_Button.TabIndex = 16;
			this.Clear_Button.Text = "Clear Fields";
			this.Clear_Button.Click += new System.EventHandler(this.Clear_Button_Click);
			// 
			// German_Text
			// 
			this.German_Text.Location = new System.Drawing.Point(128, 256);
			this.German_Text.Name = "German_Text";
			this.German_Text.Size = new System.Drawing.Size(224, 80);
			this.German_Text.TabIndex = 15;
			this.German_Text.Text = "";
			// 
			// German_Label
			// 
			this.German_Label.Location = new System.Drawing.Point(8, 256);
			this.German_Label.Name = "German_Label";
			this.German_Label.TabIndex = 14;
			this.German_Label.Text = "German Mission";
			this.German_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// American_Text
			// 
			this.American_Text.Location = new System.Drawing.Point(128, 168);
			this.American_Text.Name = "American_Text";
			this.American_Text.Size = new System.Drawing.Size(224, 80);
			this.American_Text.TabIndex = 13;
			this.American_Text.Text = "";
			// 
			// American_Label
			// 
			this.American_Label.Location = new System.Drawing.Point(8, 168);
			this.American_Label.Name = "American_Label";
			this.American_Label.Size = new System.Drawing.Size(100, 24);
			this.American_Label.TabIndex = 11;
			this.American_Label.Text = "American Mission";
			this.American_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TopDown_Text
			// 
			this.TopDown_Text.Location = new System.Drawing.Point(128, 136);
			this.TopDown_Text.Name = "TopDown_Text";
			this.TopDown_Text.Size = new System.Drawing.Size(224, 20);
			this.TopDown_Text.TabIndex = 10;
			this.TopDown_Text.Text = "";
			// 
			// TopDown_Label
			// 
			this.TopDown_Label.Location = new System.Drawing.Point(8, 136);
			this.TopDown_Label.Name = "TopDown_Label";
			this.TopDown_Label.TabIndex = 9;
			this.TopDown_Label.Text = "Top Down Image";
			this.TopDown_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MapShort_Text
			// 
			this.MapShort_Text.Location = new System.Drawing.Point(128, 104);
			this.MapShort_Text.Name = "MapShort_Text";
			this.MapShort_Text.Size = new System.Drawing.Size(224, 20);
			this.MapShort_Text.TabIndex = 8;
			this.MapShort_Text.Text = "";
			// 
			// MapShort_Label
			// 
			this.MapShort_Label.Location = new System.Drawing.Point(8, 104);
			this.MapShort_Label.Name = "MapShort_Label";
			this.MapShort_Label.TabIndex = 7;
			this.MapShort_Label.Text = "Short Map Name";
			this.MapShort_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MapName_Text
			// 
			this.MapName_Text.Location = new System.Drawing.Point(128, 72);
			this.MapName_Text.Name = "MapName_Text";
			this.MapName_Text.Size = new System.Drawing.Size(224, 20);
			this.MapName_Text.TabIndex = 6;
			this.MapName_Text.Text = "";
			// 
			// MapName_Label
			// 
			this.MapName_Label.Location = new System.Drawing.Point(8, 72);
			this.MapName_Label.Name = "MapName_Label";
			this.MapName_Label.TabIndex = 5;
			this.MapName_Label.Text = "Full Map Name";
			this.MapName_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MapFile_Text
			// 
			this.MapFile_Text.Location = new System.Drawing.Point(128, 40);
			this.MapFile_Text.Name = "MapFile_Text";
			this.MapFile_Text.Size = new System.Drawing.Size(224, 20);
			this.MapFile_Text.TabIndex = 4;
			this.MapFile_Text.Text = "";
			// 
			// MapFile_Label
			// 
			this.MapFile_Label.Location = new System.Drawing.Point(8, 40);
			this.MapFile_Label.Name = "MapFile_Label";
			this.MapFile_Label.TabIndex = 3;
			this.MapFile_Label.Text = "Map Filename";
			this.MapFile_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Multiplayer_Radio
			// 
			this.Multiplayer_Radio.Location = new System.Drawing.Point(256, 8);
			this.Multiplayer_Radio.Name = "Multiplayer_Radio";
			this.Multiplayer_Radio.TabIndex = 2;
			this.Multiplayer_Radio.Text = "Multiplayer";
			// 
			// SinglePlayer_Radio
			// 
			this.SinglePlayer_Radio.Location = new System.Drawing.Point(128, 8);
			this.SinglePlayer_Radio.Name = "SinglePlayer_Radio";
			this.SinglePlayer_Radio.TabIndex = 1;
			this.SinglePlayer_Radio.Text = "Single Player";
			// 
			// Style_Label
			// 
			this.Style_Label.Location = new System.Drawing.Point(8, 8);
			this.Style_Label.Name = "Style_Label";
			this.Style_Label.Size = new System.Drawing.Size(96, 24);
			this.Style_Label.TabIndex = 0;
			this.Style_Label.Text = "Style of Play";
			this.Style_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Mutator_Tab
			// 
			this.Mutator_Tab.Controls.Add(this.button2);
			this.Mutator_Tab.Controls.Add(this.MutOutPath_Text);
			this.Mutator_Tab.Controls.Add(this.MutOutPath_Label);
			this.Mutator_Tab.Controls.Add(this.MutClass_Name);
			this.Mutator_Tab.Controls.Add(this.textBox1);
			this.Mutator_Tab.Controls.Add(this.MutAll_Check);
			this.Mutator_Tab.Controls.Add(this.MutFrt_Check);
			this.Mutator_Tab.Controls.Add(this.MutEst_Check);
			this.Mutator_Tab.Controls.Add(this.MutItt_Check);
			this.Mutator_Tab.Controls.Add(this.MutDet_Check);
			this.Mutator_Tab.Controls.Add(this.MutInt_Check);
			this.Mutator_Tab.Controls.Add(this.GenerateMutators_Button);
			this.Mutator_Tab.Controls.Add(this.ClearMutators_Button);
			this.Mutator_Tab.Controls.Add(this.MutatorDesc_Text);
			this.Mutator_Tab.Controls.Add(this.MutatorDescription_Label);
			this.Mutator_Tab.Controls.Add(this.MutatorName_Text);
			this.Mutator_Tab.Controls.Add(this.MutatorName_Label);
			this.Mutator_Tab.Location = new System.Drawing.Point(4, 22);
			this.Mutator_Tab.Name = "Mutator_Tab";
			this.Mutator_Tab.Size = new System.Drawing.Size(392, 462);
			this.Mutator_Tab.TabIndex = 1;
			this.Mutator_Tab.Text = "Mutators";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(360, 224);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(24, 16);
			this.button2.TabIndex = 32;
			this.button2.Text = "...";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// MutOutPath_Text
			// 
			this.MutOutPath_Text.Location = new System.Drawing.Point(112, 224);
			this.MutOutPath_Text.Name = "MutOutPath_Text";
			this.MutOutPath_Text.Size = new System.Drawing.Size(240, 20);
			this.MutOutPath_Text.TabIndex = 31;
			this.MutOutPath_Text.Text = "C:\\Program Files\\Ubisoft\\Gearbox Software\\BrothersInArms\\System";
			// 
			// MutOutPath_Label
			// 
			this.MutOutPath_Label.Location = new System.Drawing.Point(8, 224);
			this.MutOutPath_Label.Name = "MutOutPath_Label";
			this.MutOutPath_Label.TabIndex = 30;
			this.MutOutPath_Label.Text = "File Output Path";
			this.MutOutPath_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MutClass_Name
			// 
			this.MutClass_Name.Location = new System.Drawing.Point(16, 56);
			this.MutClass_Name.Name = "MutClass_Name";
			this.MutClass_Name.Size = new System.Drawing.Size(104, 23);
			this.MutClass_Name.TabIndex = 29;
			this.MutClass_Name.Text = "Mutator Class";
			this.MutClass_Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(120, 56);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(232, 20);
			this.textBox1.TabIndex = 28;
			this.textBox1.Text = "";
			// 
			// MutAll_Check
			// 
			this.MutAll_Check.Location = new System.Drawing.Point(176, 280);
			this.MutAll_Check.Name = "MutAll_Check";
			this.MutAll_Check.Size = new System.Drawing.Size(56, 24);
			this.MutAll_Check.TabIndex = 27;
			this.MutAll_Check.Text = "All";
			this.MutAll_Check.Click += new System.EventHandler(this.MutAll_Check_CheckedChanged);
			// 
			// MutFrt_Check
			// 
			this.MutFrt_Check.Location = new System.Drawing.Point(312, 256);
			this.MutFrt_Check.Name = "MutFrt_Check";
			this.MutFrt_Check.Size = new System.Drawing.Size(64, 24);
			this.MutFrt_Check.TabIndex = 26;
			this.MutFrt_Check.Text = "French";
			this.MutFrt_Check.Click += new System.EventHandler(this.MutCheckChanged);
			// 
			// MutEst_Check
			// 
			this.MutEst_Check.Location = new System.Drawing.Point(240, 256);
			this.MutEst_Check.Name = "MutEst_Check";
			this.MutEst_Check.Size = new System.Drawing.Size(64, 24);
			this.MutEst_Check.TabIndex = 25;
			this.MutEst_Check.Text = "Spanish";
			this.MutEst_Check.Click += new System.EventHandler(this.MutCheckChanged);
			// 
			// MutItt_Check
			// 
			this.MutItt_Check.Location = new System.Drawing.Point(176, 256);
			this.MutItt_Check.Name = "MutItt_Check";
			this.MutItt_Check.Size = new System.Drawing.Size(56, 24);
			this.MutItt_Check.TabIndex = 24;
			this.MutItt_Check.Text = "Italian";
			this.MutItt_Check.Click += new System.EventHandler(this.MutCheckChanged);
			// 
			// MutDet_Check
			// 
			this.MutDet_Check.Location = new System.Drawing.Point(104, 256);
			this.MutDet_Check.Name = "MutDet_Check";
			this.MutDet_Check.Size = new System.Drawing.Size(64, 24);
			this.MutDet_Check.TabIndex = 23;
			this.MutDet_Check.Text = "German";
			this.MutDet_Check.Click += new System.EventHandler(this.MutCheckChanged);
			// 
			// MutInt_Check
			// 
			this.MutInt_Check.Location = new System.Drawing.Point(32, 256);
			this.MutInt_Check.Name = "MutInt_Check";
			this.MutInt_Check.Size = new System.Drawing.Size(64, 24);
			this.MutInt_Check.TabIndex = 22;
			this.MutInt_Check.Text = "English";
			this.MutInt_Check.Click += new System.EventHandler(this.MutCheckChanged);
			// 
			// GenerateMutators_Button
			// 
			this.GenerateMutators_Button.Location = new System.Drawing.Point(248, 424);
			this.GenerateMutators_Button.Name = "GenerateMutators_Button";
			this.GenerateMutators_Button.Size = new System.Drawing.Size(120, 32);
			this.GenerateMutators_Button.TabIndex = 5;
			this.GenerateMutators_Button.Text = "Generate File";
			this.GenerateMutators_Button.Click += new System.EventHandler(this.GenerateMutators_Button_Click);
			// 
			// ClearMutators_Button
			// 
			this.ClearMutators_Button.Location = new System.Drawing.Point(8, 424);
			this.ClearMutators_Button.Name = "ClearMutators_Button";
			this.ClearMutators_Button.Size = new System.Drawing.Size(120, 32);
			this.ClearMutators_Button.TabIndex = 4;
			this.ClearMutators_Button.Text = "Clear Fields";
			this.ClearMutators_Button.Click += new System.EventHandler(this.ClearMutators_Button_Click);
			// 
			// MutatorDesc_Text
			// 
			this.MutatorDesc_Text.Location = new System.Drawing.Point(120, 96);
			this.MutatorDesc_Text.Name = "MutatorDesc_Text";
			this.MutatorDesc_Text.Size = new System.Drawing.Size(232, 112);
			this.MutatorDesc_Text.TabIndex = 3;
			this.MutatorDesc_Text.Text = "";
			// 
			// MutatorDescription_Label
			// 
			this.MutatorDescription_Label.Location = new System.Drawing.Point(16, 96);
			this.MutatorDescription_Label.Name = "MutatorDescription_Label";
			this.MutatorDescription_Label.Size = new System.Drawing.Size(104, 24);
			this.MutatorDescription_Label.TabIndex = 2;
			this.MutatorDescription_Label.Text = "Mutator Description";
			this.MutatorDescription_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MutatorName_Text
			// 
			this.MutatorName_Text.Location = new System.Drawing.Point(120, 16);
			this.MutatorName_Text.Name = "MutatorName_Text";
			this.MutatorName_Text.Size = new System.Drawing.Size(232, 20);
			this.MutatorName_Text.TabIndex = 1;
			this.MutatorName_Text.Text = "";
			// 
			// MutatorName_Label
			// 
			this.MutatorName_Label.Location = new System.Drawing.Point(8, 16);
			this.MutatorName_Label.Name = "MutatorName_Label";
			this.MutatorName_Label.Size = new System.Drawing.Size(112, 23);
			this.MutatorName_Label.TabIndex = 0;
			this.MutatorName_Label.Text = "Mutator Package";
			this.MutatorName_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.File_Menu,
																					  this.Help_Menu});
			// 
			// File_Menu
			// 
			this.File_Menu.Index = 0;
			this.File_Menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.Exit_Menu});
			this.File_Menu.Text = "File";
			// 
			// Exit_Menu
			// 
			this.Exit_Menu.Index = 0;
			this.Exit_Menu.Text = "Exit";
			this.Exit_Menu.Click += new System.EventHandler(this.Exit_Menu_Click);
			// 
			// Help_Menu
			// 
			this.Help_Menu.Index = 1;
			this.Help_Menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.About_Menu});
			this.Help_Menu.Text = "Help";
			// 
			// About_Menu
			// 
			this.About_Menu.Index = 0;
			this.About_Menu.Text = "About SELRAZO...";
			this.About_Menu.Click += new System.EventHandler(this.About_Menu_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(402, 491);
			this.Controls.Add(this.Maps_Tabs);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "SELRAZO";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Maps_Tabs.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.Mutator_Tab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Wired to Click, not CheckedChanged, so it runs only on a user click; setting Checked
		/// from code does not raise the language boxes' Click events, so CheckChanged does not run
		/// and undo this.
		/// </summary>
		private void All_Check_CheckedChanged(object sender, System.EventArgs e)
		{
			if(All_Check.Checked)	{
				Int_Check.Checked = true;
				Det_Check.Checked = true;
				Itt_Check.Checked = true;
				Est_Check.Checked = true;
				Frt_Check.Checked = true;}

			else	{
				Int_Check.Checked = false;
				Det_Check.Checked = false;
				Itt_Check.Checked = false;
				Est_Check.Checked = false;
				Frt_Check.Checked = false;}
		}

		/// <summary>
		/// Mutator-tab twin of All_Check_CheckedChanged, with the same Click wiring and the same
		/// reasoning.
		/// </summary>
		private void MutAll_Check_CheckedChanged(object sender, System.EventArgs e)
		{
			if(MutAll_Check.Checked)	{
				MutInt_Check.Checked = true;
				MutDet_Check.Checked = true;
				MutItt_Check.Checked = true;
				MutEst_Check.Checked = true;
				MutFrt_Check.Checked = true;}

			else	{
				MutInt_Check.Checked = false;
				MutDet_Check.Checked = false;
				MutItt_Check.Checked = false;
				MutEst_Check.Checked = false;
				MutFrt_Check.Checked = false;}
		}

		/// <summary>
		/// Any click on a single language box clears "All", even when that click ticks the fifth
		/// box; "All" is never re-checked automatically.
		/// </summary>
		private void CheckChanged(object sender, System.EventArgs e)
		{
			All_Check.Checked = false;		// either unchecks "All" or ignores it
		}
		private void MutCheckChanged(object sender, System.EventArgs e)
		{
			MutAll_Check.Checked = false;	// either unchecks "All" or ignores it
		}

		private void About_Menu_Click(object sender, System.EventArgs e)
		{
			// ShowDialog is modal and blocks this form until the about box closes.
			AboutDialog about = new AboutDialog();
			about.ShowDialog();
		}

		private void Exit_Menu_Click(object sender, System.EventArgs e)
		{
			// Application.Exit closes every open form and ends the message loop.
			Application.Exit();
		}

		/// <summary>
		/// On Cancel the existing map output path stays as it was.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if(result == DialogResult.OK)	{
				MapOutPath_Text.Text = folderBrowserDialog1.SelectedPath;}
		}

		/// <summary>
		/// Same dialog as button1, but the result goes to the mutator output box.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if(result == DialogResult.OK)	{
				MutOutPath_Text.Text = folderBrowserDialog1.SelectedPath;}
		}

		/// <summary>
		/// Replaces the designer's default output paths with ones built from the registry folder.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			RegistryKey _regMercs = Registry.LocalMachine.OpenSubKey("Software\\Ubisoft\\Gearbox Software\\BrothersInArmsEiB");
			// If the key is absent, the method returns and the designer defaults remain.
			if (_regMercs == null)
				return;
			// A missing "Folder" value falls back to "", giving "\Maps" and "\System".
			string mercsPath = (string) _regMercs.GetValue("Folder", "");

            // A folder value of "D:\Base" yields "D:\Base\Maps" here and "D:\Base\System" on the
            // next line.
            MapOutPath_Text.Text = mercsPath + "\\Maps";
            MutOutPath_Text.Text = mercsPath + "\\System";
		}
	}
}
