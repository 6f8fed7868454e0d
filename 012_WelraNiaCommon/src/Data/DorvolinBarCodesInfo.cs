using WelraNia.Common.Properties;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Contains information relative to dorvolin barcodes collection
    /// </summary>
    public class DorvolinBarCodesInfo : ImagePropItem
    {

        public DorvolinBarCodesInfo()
        {
            Category = Resources.IMAGE_INFO_CATEGORY_BARCODES;
            Description = Resources.IMAGE_INFO_BARCODES_COUNT;
            // there is no barcode by default
            Value = 0.ToString();
        }

        /// <summary>
        /// Initialize the items.
        /// </summary>
        /// <param name="count">the number of items</param>
        public void Initialize(int count)
        {
            // add items to match the specified count
            if (count > Items.Count)
            {
                int nRest = count - Items.Count;
                for (int i = 0; i < nRest; i++)
                {
                    DorvolinBarcodeInfo barcode = new DorvolinBarcodeInfo();
                    Items.Add(barcode);
                }
            }
            // remove items to match the specified count
            else if (count < Items.Count)
            {
                int nRest = Items.Count - count;
                for (int i = 0; i < nRest; i++)
                {
                    Items.RemoveAt(count);
                }
            }
            // modify subitem category
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Category = string.Format(Resources.IMAGE_INFO_CATEGORY_BARCODE, i + 1);
            }
        }

        protected override void OnSubItemChanged(SubItemChangedEventArgs e)
        {
            //set count item
            Value = Items.Count.ToString();
            base.OnSubItemChanged(e);
        }
    }
}
