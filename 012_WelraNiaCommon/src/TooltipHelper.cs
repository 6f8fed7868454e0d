/*
 * Builds and edits DevExpress supertips on bar items and controls. SetSupertip and GetSupertip
 * treat a supertip as at most two ToolTipItemEx entries: a Contents entry first and an optional
 * Tail entry after it, each tagged with its SupertipType. Before editing or reading,
 * ChecktoConvertFromToolTipItemtoToolTipItemEx turns a supertip of plain items into that form, but
 * leaves any supertip with title or separator items alone. SetSuperTip writes a single plain item
 * and CreateSuperTip builds a title, content and footer layout; the typed methods later convert or
 * skip these native items.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using WelraNia.Common.Properties;

namespace WelraNia.Common
{
    public class TooltipHelper
    {
        /// <summary>
        /// Tooltip item of DevExpress that also records which part of the supertip it holds.
        /// </summary>
        public class ToolTipItemEx : DevExpress.Utils.ToolTipItem
        {
            public SupertipType SupertipType { get; set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="ToolTipItemEx" /> class.
            /// </summary>
            /// <param name="supertipType">Type of the supertip.</param>
            /// <param name="strText">The text.</param>
            public ToolTipItemEx(SupertipType supertipType, string strText)
            {
                SupertipType = supertipType;
                Text = strText;
            }
        }

        /// <summary>
        /// Returns false only when the supertip contains a plain title or separator item, such as
        /// one built by CreateSuperTip; otherwise returns true. Objects that are neither bar items
        /// nor controls, and items with no supertip, return true with nothing changed.
        /// </summary>
        private static bool ChecktoConvertFromToolTipItemtoToolTipItemEx(object item)
        {
            // Replace native tooltip items and place the leftover text in the contents tooltip.
            if (!(item is BarItem || item is BaseControl)) return true;

            SuperToolTip supertip = null;
            if (item is BarItem)
            {
                supertip = ((BarItem)item).SuperTip;
            }
            else if (item is BaseControl)
            {
                supertip = ((BaseControl)item).SuperTip;
            }

            if (supertip == null) return true;

            // If we get ANY entries that are native, we convert them to codespecific

            for (int i = 0; i < supertip.Items.Count; i++)
            {
                if (!(supertip.Items[i] is ToolTipItemEx))
                {
                    if (supertip.Items[i] is ToolTipTitleItem || supertip.Items[i] is ToolTipSeparatorItem) return false;
                    // The text is read from the first item, whatever position the plain item was
                    // found at. The whole supertip is then replaced by one Contents entry holding
                    // that text, and any other items are dropped.
                    string text = ((ToolTipItem)supertip.Items[0]).Text;
                    supertip = new DevExpress.Utils.SuperToolTip();
                    supertip.Items.Add(new ToolTipItemEx(SupertipType.Contents, text));
                    break;
                }
            }

            // The supertip is assigned back even when the loop replaced nothing.
            if (item is BarItem)
            {
                ((BarItem)item).SuperTip = supertip;
            }
            else if (item is BaseControl)
            {
                ((BaseControl)item).SuperTip = supertip;
            }
            return true;;
        }

        /// <summary>
        /// Sets the supertip.
        /// </summary>
        /// <param name="barItem">The bar item.</param>
        /// <param name="supertipType">Type of the supertip.</param>
        /// <param name="strTooltip">The string tooltip.</param>
        public static void SetSupertip(BarItem barItem, SupertipType supertipType, string strTooltip)
        {
            SetSupertip((object)barItem, supertipType, strTooltip);
        }

        /// <summary>
        /// Sets the supertip.
        /// </summary>
        /// <param name="baseControl">The base control.</param>
        /// <param name="supertipType">Type of the supertip.</param>
        /// <param name="strTooltip">The string tooltip.</param>
        public static void SetSupertip(BaseControl baseControl, SupertipType supertipType, string strTooltip)
        {
            SetSupertip((object)baseControl, supertipType, strTooltip);
        }


        /// <summary>
        /// This is the common path for both public overloads. strTooltip must not be null, because
        /// Trim is called on it. The method returns without change when the target is neither a bar
        /// item nor a control, or when the conversion check refuses the supertip.
        /// </summary>
        private static void SetSupertip(object item, SupertipType supertipType, string strTooltip)
        {
            if (!(item is BarItem || item is BaseControl)) return;

            strTooltip = strTooltip.Trim();

            if (!ChecktoConvertFromToolTipItemtoToolTipItemEx(item)) return;

            SuperToolTip supertip = null;
            if (item is BarItem)
            {
                supertip = ((BarItem)item).SuperTip;
            }
            else if (item is BaseControl)
            {
                supertip = ((BaseControl)item).SuperTip;
            }

            // With no supertip or no items, a new supertip is made holding just the requested
            // entry, whatever its type.
            if (supertip == null || supertip.Items.Count <= 0)
            {
                supertip = new DevExpress.Utils.SuperToolTip();
                supertip.Items.Add(new ToolTipItemEx(supertipType, strTooltip));

            }
            else
            {
                switch (supertipType)
                {
                    case SupertipType.Contents:
                        // The casts rely on the conversion check having left only ToolTipItemEx
                        // entries.
                        if (((ToolTipItemEx)supertip.Items[0]).SupertipType == SupertipType.Contents)
                        {
                            ((ToolTipItemEx)supertip.Items[0]).Text = strTooltip;
                        }
                        else
                        {
                            // The first entry is a Tail, so the supertip is rebuilt as Contents
                            // then Tail to keep Contents first. For example, a lone Tail "Ctrl+S"
                            // followed by setting Contents "Save" gives [Contents "Save", Tail
                            // "Ctrl+S"].
                            string text = ((ToolTipItemEx)supertip.Items[0]).Text;
                            supertip = new DevExpress.Utils.SuperToolTip();
                            supertip.Items.Add(new ToolTipItemEx(SupertipType.Contents, strTooltip));
                            supertip.Items.Add(new ToolTipItemEx(SupertipType.Tail, text));
                        }
                        break;
                    case SupertipType.Tail:
                        if (((ToolTipItemEx)supertip.Items[0]).SupertipType == SupertipType.Tail)
                        {
                            ((ToolTipItemEx)supertip.Items[0]).Text = strTooltip;
                        }
                        else if (supertip.Items.Count == 1)
                        {
                            // A lone Contents entry gets the Tail appended after it. With two
                            // entries, the Tail is the second entry and is overwritten below.
                            supertip.Items.Add(new ToolTipItemEx(SupertipType.Tail, strTooltip));
                        }
                        else
                        {
                            ((ToolTipItemEx)supertip.Items[1]).Text = strTooltip;
                        }
                        break;
                }
            }
            // Check for empty tooltips and remove them if necessary
            for (int i = supertip.Items.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so RemoveAt does not shift entries still to be checked.
                // Setting a part to an empty string therefore removes it: Tail "" on [Contents
                // "Save", Tail "Ctrl+S"] leaves [Contents "Save"]. If every entry is removed, the
                // empty supertip is assigned, and the next call takes the new-supertip branch.
                if (((ToolTipItemEx)supertip.Items[i]).Text == String.Empty) supertip.Items.RemoveAt(i);
            }

            if (item is BarItem)
            {
                ((BarItem)item).SuperTip = supertip;
            }
            else if (item is BaseControl)
            {
                ((BaseControl)item).SuperTip = supertip;
            }
        }

        /// <summary>
        /// Sets the super tip.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="tooltip">The tooltip.</param>
        public static void SetSuperTip(BaseControl button, string tooltip)
        {

            // Writes a plain ToolTipItem, not a ToolTipItemEx, so a later SetSupertip or
            // GetSupertip call converts it into a Contents entry. A null or empty tooltip is
            // stored as an empty string; other text is trimmed.
            if ((button.SuperTip == null) || (button.SuperTip.Items.Count == 0) || (button.SuperTip.Items[0] == null))
            {
                // Super tip does not exist so add one to button
                SuperToolTip superToolTip = new SuperToolTip();
                ToolTipItem toolTipItem = new ToolTipItem();
                superToolTip.Items.Add(toolTipItem);
                button.SuperTip = superToolTip;
            }

            // retrieve the ToolTipItem from the Button SuperToolTip
            ToolTipItem oToolTipItem = (ToolTipItem)button.SuperTip.Items[0];

            // Set the tool tip to the proper resource
            oToolTipItem.Text = (!String.IsNullOrEmpty(tooltip)) ? tooltip.Trim() : "";
        }

        /// <summary>
        /// Sets the super tip.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="tooltip">The tooltip.</param>
        public static void SetSuperTip(BarButtonItem button, string tooltip)
        {
            // Same steps as the BaseControl overload, applied to a bar button's supertip.
            if ((button.SuperTip == null) || (button.SuperTip.Items.Count == 0) || (button.SuperTip.Items[0] == null))
            {
                // Super tip does not exist so add one to button
                SuperToolTip superToolTip = new SuperToolTip();
                ToolTipItem toolTipItem = new ToolTipItem();
                superToolTip.Items.Add(toolTipItem);
                button.SuperTip = superToolTip;
            }

            // retrieve the ToolTipItem from the Button SuperToolTip
            ToolTipItem oToolTipItem = (ToolTipItem)button.SuperTip.Items[0];

            // Set the tool tip to the proper resource
            oToolTipItem.Text = (!String.IsNullOrEmpty(tooltip)) ? tooltip.Trim() : "";
        }

        /// <summary>
        /// This method creates a  super tip with a title, content and footer
        /// </summary>
        /// <param name="title">The title for the super tip and is placed at the top</param>
        /// <param name="content">The content for the super tip is placed in the middle</param>
        /// <param name="footer">The footer for the super tip is placed in the bottom</param>
        /// <returns>A SuperToolTip complete with title, content and footer</returns>
        public static SuperToolTip CreateSuperTip(string title, string content, string footer)
        {
            SuperToolTip oSuperToolTip = new SuperToolTip();

            // create the tool tip for the title
            ToolTipTitleItem oTitleToolTipItem = new ToolTipTitleItem();
            ((ToolTipItem)oTitleToolTipItem).Text = title;

            // create tool tip to display content in
            ToolTipItem oContentToolTipItem = new ToolTipItem();
            oContentToolTipItem.Text = content;

            // create the tooltip items needed to display the footer
            ToolTipSeparatorItem oSeparatorItem = new ToolTipSeparatorItem();
            ToolTipTitleItem oFooterToolTipItem = new ToolTipTitleItem();
            ((ToolTipItem)oFooterToolTipItem).Text = footer;

            // add the tooltips appropriately
            if (string.Empty != title)
            {
                // Only a string equal to string.Empty skips its part. Null does not equal it, so a
                // null title still adds a title item.
                oSuperToolTip.Items.Add(oTitleToolTipItem);
            }
            if (string.Empty != content)
            {
                oSuperToolTip.Items.Add(oContentToolTipItem);
            }
            if (string.Empty != footer)
            {
                // A footer brings a separator before it. These title and separator items make the
                // conversion check refuse this supertip, so SetSupertip leaves it unchanged.
                oSuperToolTip.Items.Add(oSeparatorItem);
                oSuperToolTip.Items.Add(oFooterToolTipItem);
            }

            return oSuperToolTip;
        }




        /// <summary>
        /// Gets the supertip.
        /// </summary>
        /// <param name="barItem">The bar item.</param>
        /// <param name="type">The type.</param>
        /// <param name="tooltip">The tooltip.</param>
        /// <returns></returns>
        public static bool GetSupertip(BarItem barItem, SupertipType type, out string tooltip)
        {
            // The out value is empty whenever false is returned.
            tooltip = string.Empty;
            if (barItem == null || barItem.SuperTip == null) return false;

            // The result is ignored. The supertip may be replaced here, so the loop below reads
            // barItem.SuperTip again rather than a saved reference.
            ChecktoConvertFromToolTipItemtoToolTipItemEx(barItem);

            foreach (object item in barItem.SuperTip.Items)
            {
                if (item is ToolTipItemEx)
                {
                    ToolTipItemEx tf = (ToolTipItemEx)item;
                    // An entry of the other type is skipped, so a Tail is still found when it sits
                    // second.
                    if (tf.SupertipType != type) continue;
                    tooltip = tf.Text;
                    return true;
                }
                // if the tooltip was set by designer
                // then we don't have ToolTipItemEx
                // but to check we fall back to the traditional tooltip
                switch (type)
                {
                    // Reached only for plain items, which remain when a title or separator stopped
                    // the conversion. Contents returns the first item's text.
                    case SupertipType.Contents:
                        DevExpress.Utils.ToolTipItem first = barItem.SuperTip.Items[0] as DevExpress.Utils.ToolTipItem;
                        if (first == null) break;
                        tooltip = first.Text;
                        return true;
                    case SupertipType.Tail:
                        // Tail is read only from a two-item supertip. Otherwise break leaves the
                        // switch, not the loop, and the next item is tried, so a four-item
                        // supertip from CreateSuperTip gives false for Tail.
                        if (barItem.SuperTip.Items.Count == 2 && barItem.SuperTip.Items[1] is DevExpress.Utils.ToolTipItem)
                        {
                            tooltip = (barItem.SuperTip.Items[1] as DevExpress.Utils.ToolTipItem).Text;
                            return true;
                        }
                        break;
                }
            }
            return false;
        }
    }
}
