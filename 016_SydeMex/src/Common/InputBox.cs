using System;
using System.Windows.Forms;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web {
#else
namespace SydeMex.Common {
#endif

  /// <summary>A one-line text prompt (compiled into the web library too, for the cube editor).</summary>
  internal class InputBox : System.Windows.Forms.Form {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textValue;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.Button buttonCancel;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    InputBox(string Caption, string Text) {
      label1 = new System.Windows.Forms.Label();
      textValue = new System.Windows.Forms.TextBox();
      buttonOk = new System.Windows.Forms.Button();
      buttonCancel = new System.Windows.Forms.Button();
      SuspendLayout();
      // label1
      label1.AutoSize = true;
      label1.Location = new System.Drawing.Point(9, 13);
      label1.Name = "label";
      label1.Size = new System.Drawing.Size(31, 13);
      label1.TabIndex = 1;
      label1.Text = Text;
      // textValue
      textValue.Location = new System.Drawing.Point(12, 31);
      textValue.Name = "textValue";
      textValue.Size = new System.Drawing.Size(245, 20);
      textValue.TabIndex = 2;
      textValue.WordWrap = false;
      // buttonOk
      buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      buttonOk.Location = new System.Drawing.Point(57, 67);
      buttonOk.Size = new System.Drawing.Size(75, 23);
      buttonOk.TabIndex = 3;
      buttonOk.Text = RadarUtils.GetResStr("rsOk");
      buttonOk.UseVisualStyleBackColor = true;
      // buttonCancel
      buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      buttonCancel.Location = new System.Drawing.Point(138, 67);
      buttonCancel.Size = new System.Drawing.Size(75, 23);
      buttonCancel.TabIndex = 4;
      buttonCancel.Text = RadarUtils.GetResStr("rsCancel");
      buttonCancel.UseVisualStyleBackColor = true;
      // InputBox
      AcceptButton = buttonOk;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      // With AcceptButton and CancelButton set, Enter and Esc close the form with OK or Cancel
      // through the buttons' DialogResult.
      CancelButton = buttonCancel;
      ClientSize = new System.Drawing.Size(270, 103);
      Controls.Add(buttonCancel);
      Controls.Add(buttonOk);
      Controls.Add(textValue);
      Controls.Add(label1);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = Caption;
      ResumeLayout(false);
      PerformLayout();
      textValue.TextChanged += new EventHandler(_TextValue_TextChanged);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void _TextValue_TextChanged(object Sender, EventArgs e) {

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool Query(string Caption, string Text, ref string s_val) {
      InputBox iBox = new InputBox(Caption, Text);
      iBox.textValue.Text = s_val;
      if (iBox.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return false;
      s_val = iBox.textValue.Text;
      return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool InputValue(string Caption, string Text, string prefix, string format, ref int value, int min, int max) {
      // v starts at the incoming value, so when parsing throws, the range check below still tests
      // the last good number and only the parse error is reported. The loop repeats until both
      // parse and range pass, or the user cancels, in which case value is left unchanged.
      int v = value;
      // The prompt is pre-filled with prefix plus the formatted value, so a prefix such as "#" or
      // "0x" with a hex format round-trips through the parser below.
      string s = prefix + value.ToString(format);
      bool t;
      do {
        t = true;
        if (Query(Caption, Text, ref s) == false) return false;
        try {
          string entry = s.Trim();
          // A leading '#' means hexadecimal. For example "#FF" gives 255, and "#" alone fails in
          // Convert.ToInt32 and lands in the catch.
          if (entry.Length > 0 && entry[0] == '#') {
            entry = entry.Remove(0, 1);
            v = Convert.ToInt32(entry, 16);
          }
          else if (entry.Length > 1 && entry[1] == 'x' && entry[0] == '0') {
            entry = entry.Remove(0, 2);
            v = Convert.ToInt32(entry, 16);
          }
          else
            v = Convert.ToInt32(entry, 10);
        }
        catch {
          MessageBox.Show(RadarUtils.GetResStr("repInputInvalidValue"), RadarUtils.GetResStr("exprt_InputCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          t = false;
        }
        // This check runs even after a parse failure, so one bad entry can show two message boxes
        // in a row before the prompt reopens.
        if (v < min || v > max) {
          MessageBox.Show(string.Format(RadarUtils.GetResStr("repInputInvalidRange"), min, max), RadarUtils.GetResStr("exprt_InputCaption"),
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
          t = false;
        }
      } while (!t);
      value = v;
      return true;
    }
  }
}
