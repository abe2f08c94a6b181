/*
 * Holds the images a scanner produced and turns them into stored analogue chart records.
 * SaveImageCollection walks the list in order. In duplex mode it pairs each front image with the
 * back image that follows it. Each front, or front and back pair, goes through the ImageProcessor
 * into one TIFF stream. That stream is saved to the local database as an AnalogueImage, and
 * progress and per-image events are raised along the way. The list is emptied once the walk ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using VelvoVex;
using TM.Objects.Tacho;
using TM.Server;

namespace TM.Tacho.Analogue
{
    public class ImageCollection : System.Collections.CollectionBase
    {
        private ImageProcessor imgProcessor;
        private bool scanned_duplex;
        private string scannerName;

        public ImageCollection(bool duplex, string scannerName)
        {
            scanned_duplex = duplex;
            this.scannerName = scannerName;
            imgProcessor = new ImageProcessor();
        }

        /// <summary>
        /// Disposes every image still held but leaves them in the list, so the collection should
        /// not be read afterwards.
        /// </summary>
        public void Dispose()
        {
            foreach (object item in this)
            {
                ((Image)item).Dispose();
            }
        }

        public void Add(System.Drawing.Image img)
        {
            this.List.Add(img);
        }

        public System.Drawing.Image this[int index]
        {
            get
            {
                return (Image)(this.List[index]);
            }
        }

        /// <summary>
        /// Integer division drops an odd leftover: five duplex images give a TachoCount of 2.
        /// </summary>
        public int TachoCount
        {
            get
            {
                int result = Count;

                if (ScannedDuplex)
                {
                    result = result / 2;
                }

                return result;
            }
        }

        public bool ScannedDuplex
        {
            get
            {
                return scanned_duplex;
            }
        }

        public int SaveImageCollection(Linkage L)
        {
            int counter = 0;
            int saved_images = 0;
            bool duplex;

            Image frontImage = null;
            Image backImage = null;

            System.IO.MemoryStream ms = null;

            for (counter = 0; counter < Count; counter++)
            {
                frontImage = this[counter];

                // Here the counter moves twice per pass, so even indexes are fronts and odd ones
                // backs; four images give the pairs (0,1) and (2,3).
                if (ScannedDuplex)
                {
                    counter++; // Increment counter to read next image
                    if (counter < Count)
                    {
                        backImage = this[counter];
                        duplex = true;
                    }
                    else
                    {
                        backImage = null;
                        duplex = false;
                        tmMessage.LogWarning("Scanner did not scan duplex, when it claimed so!", "", "ScanDuplex", "ImageCollection.SaveImageCollection");
                        VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("ta.alog.imgcol.fus", "The scanner did not scan both sides of the chart!"), Language.GetText("word.warning", "Warning"));
                    }
                }
                else
                {
                    backImage = null;
                    duplex = false;
                }

                // When Process returns null, nothing is saved for this image or pair and
                // saved_images is not increased.
                ms = imgProcessor.Process(frontImage, backImage);

                if (ms != null)
                {
                    AnalogueImage newAnImg = AnalogueImage.CreateFromScanner(L.SqlCon, duplex, ms.GetBuffer(), "tiff", ClientSettings.AppVersion.ToString(), TachoDataSources.scanner, scannerName);
                    // The number shown is saved_images + 1, so it counts only successful saves and
                    // starts at 1.
                    OnImageCollectionMessage(Language.GetText("ta.alog.ic.saving", "Saving image %", (saved_images + 1).ToString()));
                    newAnImg.SaveToLocalDb();
                    OnImageSaved();

                    newAnImg.Dispose();
                    ms.Close();

                    if (frontImage != null) { frontImage.Dispose(); }
                    if (backImage != null) { backImage.Dispose(); }

                    saved_images++;
                }
            }

            // Clear runs whether or not any save succeeded, so the collection is always empty on
            // return.
            Clear();
            return saved_images;
        }

        #region Events

        public event ScannerProgress ImageCollectionMessage;

        protected void OnImageCollectionMessage(string message)
        {
            // With no subscribers the event is null, and raising it is skipped.
            if (ImageCollectionMessage != null)
            {
                ImageCollectionMessage(message);
            }
        }

        public event System.EventHandler ImageSaved;

        protected void OnImageSaved()
        {
            if (ImageSaved != null)
            {
                ImageSaved(this, new EventArgs());
            }
        }

        #endregion
    }
}
