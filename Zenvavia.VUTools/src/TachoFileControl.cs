/*
 * Shows one tacho image as a row: an icon for its kind plus an identifier, the member code for a
 * driver card or the serial number for a vehicle unit. The TachoImage overload forwards to the
 * typed overloads by runtime type. The date and driver labels keep their designer text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TM.Objects.Tacho;

namespace Zenvavia.VUTools
{
    public partial class TachoFileControl : UserControl
    {
        TachoImage tachoImage;

        public TachoFileControl()
        {
            InitializeComponent();
        }

        public void SetTachoImage(TachoImage tImage)
        {
            // The is checks fail for null and for other image types, so this overload then leaves
            // the control unchanged, unlike the typed overloads, which clear it on null.
            if (tImage is DriverCardImage)
                this.SetTachoImage((DriverCardImage)tImage);
            else if (tImage is VehicleUnitImage)
                this.SetTachoImage((VehicleUnitImage)tImage);
        }

        public void SetTachoImage(DriverCardImage driverCardImage)
        {
            // The field is assigned even when null; ClearTachoImage only resets the icon and
            // label.
            tachoImage = driverCardImage;

            if (tachoImage != null)
            {
                pbIcon.Image = global::Zenvavia.VUTools.Properties.Resources.DriverCard;
                lblImageId.Text = driverCardImage.LkMemberCode.ToString();
                return;
            }
            else
            {
                ClearTachoImage();
            }
        }

        public void SetTachoImage(VehicleUnitImage vehicleUnitImage)
        {
            tachoImage = vehicleUnitImage;

            if (tachoImage != null)
            {
                pbIcon.Image = global::Zenvavia.VUTools.Properties.Resources.VehicleUnit;
                lblImageId.Text = vehicleUnitImage.SerialNo;
                return;
            }
            else
            {
                ClearTachoImage();
            }
        }

        void ClearTachoImage()
        {
            pbIcon.Image = null;
            lblImageId.Text = string.Empty;
        }

        private void TachoFileControl_Load(object sender, EventArgs e)
        {

        }

        private void pbIcon_Click(object sender, EventArgs e)
        {

        }
    }
}
