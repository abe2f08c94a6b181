/*
 * Shows an add/edit form either as a modal dialog centred on the screen, or as a non-modal child
 * of the main form given at construction. Both overloads return false only when handed a null
 * form; otherwise they return true once the form is shown, whatever the user then does.
 */
using System.Windows.Forms;

namespace VelvoVex.Controls.Forms
{
    public class clsFormController
    {
        private Form mainForm;
        
        public clsFormController(Form mainForm)
        {
            this.mainForm = mainForm;
        }
        
        public bool LoadAddAmendForm(frmAddEditObject_base frmAddAmend)
        {
            return this.LoadAddAmendForm(frmAddAmend, false);
        }
        
        public bool LoadAddAmendForm(frmAddEditObject_base frmAddAmend, bool Modal)
        {
            if (frmAddAmend != null)
            {
                if (Modal)
                {
                    frmAddAmend.StartPosition = FormStartPosition.CenterScreen;
                    frmAddAmend.ShowInTaskbar = false;
                    frmAddAmend.ShowDialog();
                    return true;
                }
                // A null main form is allowed here and simply leaves the form without an MDI
                // parent.
                frmAddAmend.MdiParent = this.mainForm;
                frmAddAmend.StartPosition = FormStartPosition.CenterParent;
                frmAddAmend.Show();
                return true;
            }
            return false;
        }
    }
}
