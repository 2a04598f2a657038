/*
 * Dialog that lists outstanding prompts and paces the replies. AddPrompt appends to the list box
 * and shows the window. Yes or No moves every selected prompt, tagged with the answer, into a FIFO
 * queue. A timer takes one per tick and hands it to the owning Prompt's SendResponse, hiding the
 * window once list and queue are both empty. UpdateControls recomputes layout and buttons after
 * each change.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace IPControlLibrary.Components
{
  public partial class frmPrompt : Form
  {
    /// <summary>
    /// Answered prompts waiting to be sent, in the order they were answered.
    /// </summary>
    readonly Queue<PromptDetail> m_PendingResponses = new Queue<PromptDetail>();
    private Prompt m_Owner;
    public frmPrompt(Prompt Owner)
    {
      m_Owner = Owner ?? throw new ArgumentNullException("Owner");
      InitializeComponent();
      UpdateControls();
    }

    /// <summary>
    /// With one prompt, the label shows its text and the list is hidden; with two or more, only the
    /// list shows. Yes and No stay enabled for a lone prompt even with nothing selected.
    /// </summary>
    private void UpdateControls()
    {
      var nNumPrompts = lbPrompts.Items.Count;
      var nNumSelected = lbPrompts.SelectedIndices.Count;
      var nNumPendingResponses = m_PendingResponses.Count;

      // Prompt layout
      scPrompts.Panel2Collapsed = (nNumPrompts < 2);
      scPrompts.Panel1Collapsed = (nNumPrompts >= 2);

      // Prompt text
      if (nNumPrompts == 0) lblPrompt.Text = "No prompts right now. Check back later. ";
      else if (nNumPrompts == 1)
      {
        PromptDetail pd = (PromptDetail)lbPrompts.Items[0];
        lblPrompt.Text = pd.Prompt;
      }

      // Buttons
      bttnYes.Enabled = nNumSelected > 0 || nNumPrompts == 1;
      bttnNo.Enabled = nNumSelected > 0 || nNumPrompts == 1;

      bttnIgnore.Enabled = nNumSelected > 0;  // True if at least one selected
      bttnIgnore.Visible = nNumPrompts > 1;

      bttnSelectAll.Visible = nNumPrompts > 1;

      // Stop appears only once more than five replies are queued, though it is enabled for any
      // non-empty queue.
      bttnStopSending.Visible = nNumPendingResponses > 5;

      bttnSelectAll.Enabled = nNumPrompts > 1;
      bttnStopSending.Enabled = nNumPendingResponses > 0;

      // Label
      lblSending.Text = string.Format("Sending {0} responses", nNumPendingResponses);
      lblSending.Visible = nNumPendingResponses > 0;
    }

    public string Title
    {
      get { return base.Text; }
      set { base.Text = value; }
    }

    public void AddPrompt(PromptDetail pd)
    {
      // Add the prompt to the list
      lbPrompts.Items.Add(pd);

      // If no item was selected, select the prompt we just created
      if (lbPrompts.SelectedItem == null)
      {
        // Index 0 is the oldest prompt still listed, not necessarily the one just added.
        lbPrompts.SetSelected(0, true);
      }

      UpdateControls();

      Show(); // Ensure we are visible
      this.WindowState = FormWindowState.Normal;
      this.Activate();    // Bring the window to the front
    }

    private bool ConfirmDiscardPrompts(string strVerb, int nDiscarding)
    {
      if (nDiscarding > 0)
      {
        string strMessage = string.Format("{0} {1} prompts without sending a response?", strVerb, nDiscarding);
        return MessageBox.Show(this, strMessage, "Confirm Discard Prompts", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

      }
      return true;
    }
    private void bttnIgnore_Click(object sender, EventArgs e)
    {

      // Nothing is sent for removed prompts; with nothing selected, the item loop does nothing and
      // no dialog appears.
      if (ConfirmDiscardPrompts("Remove", lbPrompts.SelectedItems.Count) == false) return;

      while (lbPrompts.SelectedItem != null)
      {
        lbPrompts.Items.Remove(lbPrompts.SelectedItem);
      }
    }

    private void bttnYes_Click(object sender, EventArgs e)
    {
      QueueResponses(PromptResponse.Yes);
    }

    private void bttnNo_Click(object sender, EventArgs e)
    {
      QueueResponses(PromptResponse.No);
    }

    private void QueueResponses(PromptResponse Response)
    {
      // SelectedIndex gives the lowest selected index, so the loop drains the whole
      // multi-selection in list order.
      while (lbPrompts.SelectedIndex != -1)
      {
        PromptDetail pd = (PromptDetail)lbPrompts.SelectedItem;
        pd.Response = Response;
        lbPrompts.Items.Remove(pd);
        m_PendingResponses.Enqueue(pd);
      }
      tmrSend.Enabled = m_PendingResponses.Count > 0;
      // Ensure something is selected
      if (lbPrompts.Items.Count > 0)
      {
        lbPrompts.SelectedIndex = 0;
      }
      UpdateControls();
    }
    private void bttnSelectAll_Click(object sender, EventArgs e)
    {
      for (int i = 0; i < lbPrompts.Items.Count; i++)
      {
        lbPrompts.SetSelected(i, true);
      }
    }

    private void bttnStopSending_Click(object sender, EventArgs e)
    {
      string strMessage = string.Format("Discard {0} unsent responses?", m_PendingResponses.Count);

      // Paused so no reply goes out while the confirmation dialog is open.
      tmrSend.Enabled = false;

      if (MessageBox.Show(this, strMessage, "Confirm Discard Responses", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        m_PendingResponses.Clear();
      }
      // Sending resumes either way; after a discard the queue is empty, so the next tick switches
      // the timer off.
      tmrSend.Enabled = true;
    }

    private void tmrSend_Tick(object sender, EventArgs e)
    {
      if (m_PendingResponses.Count > 0)
      {
        // One reply per tick, at the default 100 ms interval, because the designer sets none.
        PromptDetail pd = m_PendingResponses.Dequeue();
        m_Owner.SendResponse(pd);
        // Hide if no more prompts
        if (m_PendingResponses.Count == 0 && lbPrompts.Items.Count == 0)
        {
          // Hidden rather than closed, so the next prompt reuses this form.
          this.Hide();
        }
        UpdateControls();
      }
      else
      {
        tmrSend.Enabled = false;
      }
    }

    private void frmPrompt_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only a user close asks for confirmation, and declining cancels it. Once the form closes,
      // Prompt disposes it along with any queued replies.
      if (e.CloseReason == CloseReason.UserClosing)
      {
        if (ConfirmDiscardPrompts("Discard", lbPrompts.Items.Count))
        {
          lbPrompts.Items.Clear();
        }
        else
        {
          e.Cancel = true;
        }
      }
    }

    private void lbPrompts_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }
  }
}
