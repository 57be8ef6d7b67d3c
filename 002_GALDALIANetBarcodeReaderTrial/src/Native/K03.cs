namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    using System.Collections.Generic;

    /// <summary>
    ///     Barcode scanning settings.
    /// </summary>
    public class K03
    {
        /// <summary>
        ///     Whether limit detection to one barcode per page.
        /// </summary>
        private bool maxOneBarcodePerPage;

        /// <summary>
        ///     The areas of barcode.
        /// </summary>
        private List<K01> areaList;

        /// <summary>
        ///     Whether find partial barcode (Code39/Industrial standard).
        /// </summary>
        private bool findPartialBarcode;

        /// <summary>
        ///     Whether is fine scan.
        /// </summary>
        private bool fineScan;

        /// <summary>
        ///     Initializes a new instance of the <see cref="K03" /> class.
        /// </summary>
        public K03()
        {
            this.maxOneBarcodePerPage = false;
            // A null area list is allowed; isEmptyAreaList treats it the same as a list with no
            // entries.
            this.areaList = null;
            // Partial-barcode search starts enabled, while the one-per-page limit and fine mode
            // start disabled.
            this.findPartialBarcode = true;
            this.fineScan = false;
        }

        /// <summary>
        ///     Determines whether [is maximum one barcode per page].
        /// </summary>
        /// <returns><c>true</c> if [is maximum one barcode per page]; otherwise, <c>false</c>.</returns>
        public bool IsMaxOneBarcodePerPage()
        {
            return this.maxOneBarcodePerPage;
        }

        /// <summary>
        ///     Sets whether limit detection to one barcode per page.
        /// </summary>
        /// <param name="isMaxOneBarcodePerPage">if set to <c>true</c> [is maximum one barcode per page].</param>
        public void setMaxOneBarcodePerPage(bool isMaxOneBarcodePerPage)
        {
            this.maxOneBarcodePerPage = isMaxOneBarcodePerPage;
        }

        /// <summary>
        ///     Gets the areas of barcode.
        /// </summary>
        /// <returns>Return the areas of barcode.</returns>
        public List<K01> getAreas()
        {
            // May return null, since the constructor starts with null and setAreas accepts null.
            return this.areaList;
        }

        /// <summary>
        ///     Sets the areas of barcode.
        /// </summary>
        /// <param name="areas">The areas of barcode.</param>
        public void setAreas(List<K01> areas)
        {
            // The list is stored by reference, not copied, so later changes the caller makes to it
            // are seen here; null is accepted.
            this.areaList = areas;
        }

        /// <summary>
        ///     Determines whether the barcode area list is empty.
        /// </summary>
        /// <returns><c>true</c> if the barcode area list is empty.; otherwise, <c>false</c>.</returns>
        public bool isEmptyAreaList()
        {
            // The null test must come first; the short-circuit keeps Count from being read on a
            // null list, so null and empty both count as empty.
            return this.areaList == null || this.areaList.Count == 0;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether partial barcodes are searched for.
        /// </summary>
        public bool Code39IncFindPtp
        {
            get
            {
                return this.findPartialBarcode;
            }

            set
            {
                this.findPartialBarcode = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether barcode scanner is in fine mode.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is in fine scan mode; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        ///     The Fine mode is set for decode fine printed, handwritten or damaged barcode.
        /// </remarks>
        public bool IsFineScan
        {
            get
            {
                return this.fineScan;
            }

            set
            {
                this.fineScan = value;
            }
        }
    }
}
