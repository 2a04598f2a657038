/*
 * A dialog that takes a folder either typed in or picked with the browser. OK is enabled only
 * while the text names an existing directory, and the caller reads ArduinoFolder after OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ArduinoIntegration {
  /// <summary>
  /// Asks where the Arduino IDE is installed. On OK, ArduinoFolder holds the chosen folder.
  /// </summary>
  public partial class frmPromptIDEPath : Form {
    public frmPromptIDEPath(string strArduinoFolder) {
      InitializeComponent();
      // Setting the text here runs tbArduinoFolder_TextChanged, so OK starts enabled when the
      // given folder already exists.
      ArduinoFolder = strArduinoFolder;
    }

    public string ArduinoFolder {
      get { return tbArduinoFolder.Text; }
      set { tbArduinoFolder.Text = value ?? string.Empty; }
    }

    private void bttnBrowse_Click(object sender, EventArgs e) {
      using (var dlg = new FolderBrowserDialog { Description = lblPrompt.Text, SelectedPath = ArduinoFolder }) {
        if (dlg.ShowDialog(this) == DialogResult.OK) {
          ArduinoFolder = dlg.SelectedPath;
        }
      }
    }

    private void tbArduinoFolder_TextChanged(object sender, EventArgs e) {
      bttnOK.Enabled = Directory.Exists(ArduinoFolder);
    }
  }
}
