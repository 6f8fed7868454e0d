/*
 * Shows a modal dialog that lists one scanner's configured sources in a flat tree and marks the
 * default source with its own icon. From there the user can set the default, add, delete or edit a
 * source, or create the standard sources. Every change goes through ScannerConfigUtils calls keyed
 * by the scanner name. After a successful call the dialog updates the tree nodes and
 * m_DefaultSource in place; only standard-source creation rebuilds the whole list through
 * InitList. Each node's SourceListNodeTag carries the source name and a numeric type, which the
 * dictionary turns into text for hover tooltips. Nonzero return codes are shown to the user and
 * written to the event log.
 */
namespace WelraNia.Administration.Console.ScannerConfiguration
{
   using DevExpress.Utils;
   using DevExpress.XtraEditors;
   using DevExpress.XtraTreeList;
   using DevExpress.XtraTreeList.Columns;
   using DevExpress.XtraTreeList.Nodes;
   using DevExpress.XtraTreeList.ViewInfo;
   using System;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.Drawing;
   using System.Resources;
   using System.Text;
   using System.Windows.Forms;

   using WelraNia.Administration.Console.Tools;
   using ScannerInfo = ScannerData.ScannerInfo;
   using WelraNia.Administration.Console.ScannerConfiguration.Properties;

   public partial class ConfigureSources : XtraForm
   {
      /// <summary>
      /// Owning control, used only for help; it may be null, which simpleButtonHelp_Click checks.
      /// </summary>
      private UserControlScannerConfiguration   m_ScannerConfiguration;
      private ScannerInfo                       m_ScannerInfo;
      /// <summary>
      /// Name of the current default source as last read from or written to the backend. It becomes
      /// null after the default is deleted and no replacement is set.
      /// </summary>
      private string                            m_DefaultSource    =                 string.Empty;
      /// <summary>
      /// Maps a source type number, stored as its decimal string (e.g. "24"), to its display text;
      /// filled by InitSourceTypeTable.
      /// </summary>
      private Dictionary<string, string>        m_SourceTypeDictionary;

      public ConfigureSources( UserControlScannerConfiguration parent, ScannerInfo scannerInfo )
      {
         // Controls must exist before InitList fills the tree, and m_ScannerInfo must be set
         // before the title and InitList read its Name.
         InitializeComponent();

         m_ScannerConfiguration = parent;
         m_ScannerInfo = scannerInfo;

         Text = string.Format( Resources.DialogTitle_ConfigureSourcesFor, m_ScannerInfo.Name );

         InitList();

         // InitList does not read the dictionary, so building it afterwards works; tooltips and
         // type conversions only run once construction has finished.
         InitSourceTypeTable();
      }

      public UserControlScannerConfiguration ScannerConfiguration
      {
         get
         {
            return m_ScannerConfiguration;
         }
      }

      public ScannerInfo ScannerInfo
      {
         get
         {
            return m_ScannerInfo;
         }
      }

      /// <summary>
      /// Looks up the type's display text by its decimal string, e.g. 24 -&gt; "TWAIN scanning"; an
      /// unknown number such as 99 gives an empty string, which the tooltip then shows as empty
      /// text.
      /// </summary>
      public string SourceTypeInt2String( int sourceType )
      {
         string strSourceType = string.Empty;

         if( false == m_SourceTypeDictionary.TryGetValue( sourceType.ToString(), out strSourceType ))
         {
            return string.Empty;
         }
         return strSourceType;
      }

      /// <summary>
      /// Reverse lookup by linear search over the values; the first entry whose text matches
      /// exactly is parsed back to a number, e.g. "TWAIN scanning" -&gt; "24" -&gt; 24. It returns
      /// -1 when no text matches.
      /// </summary>
      public int SourceTypeString2Int( string sourceType )
      {
         foreach( KeyValuePair<string, string> item in m_SourceTypeDictionary )
         {
            if( item.Value.Equals( sourceType ))
            {
               int     iSourceType;
               string  strSourceType = item.Key.ToString();
               return ( int.TryParse( strSourceType, out iSourceType ))? iSourceType : -1;
            }
         }
         return -1;
      }

      /// <summary>
      /// Rebuilds the tree from the backend. Before clearing, it remembers the focused node's name
      /// so the same source can be focused again after a reload, as after creating standard
      /// sources.
      /// </summary>
      private void InitList()
      {
         string sourceName = ( 0 < treeListSources.Selection.Count )?
            treeListSources.FocusedNode.GetValue( "name" ) as string : null;

         treeListSources.ClearNodes();

         // Both buffers have capacity and maximum capacity 2000, matching the sizes passed to the
         // native call, so the returned lists cannot grow past that.
         StringBuilder valueSources      = new StringBuilder( 2000, 2000 );
         StringBuilder valueSourceType   = new StringBuilder( 2000, 2000 );

         int ret = ScannerConfigUtils.ScannerConfig_GetScannerSources( m_ScannerInfo.Name, valueSources, 2000, valueSourceType, 2000 );

         // This code is shown as a warning and is not logged; any other nonzero code is shown as
         // an error and logged. In every case parsing goes on with whatever the buffers hold.
         if(      ret == -181 )
         {
            Utilities.ShowWarning( this, string.Format( Resources.Warning_TooManySourcesToDisplay, m_ScannerInfo.Name ), Resources.DialogTitle_ConfigurationError );
         }
         else if( ret != 0 )
         {
            string msg = string.Format( Resources.Error_FailedGetSourceInfo, ret.ToString() );
            Utilities.ShowError( this, msg, Resources.DialogTitle_ConfigurationError );
            Utilities.WriteToEventLog( "Galtarix VRS Administration Console", msg, EventLogEntryType.Error );
         }

         // An empty source list skips all node building and sorting, but DoButtons below still
         // runs, so the buttons end up disabled.
         if( valueSources.Length > 0 )
         {
            StringBuilder defaultSource = new StringBuilder( 100, 100 );

            // m_DefaultSource is updated only when the query returns 0; otherwise it keeps its
            // earlier value.
            if( ScannerConfigUtils.ScannerConfig_GetScannerDefaultSource( m_ScannerInfo.Name, defaultSource, 100 ) == 0 )
            {
               m_DefaultSource = defaultSource.ToString( 0, defaultSource.Length );
            }
            // The sources string and the types string are parallel ';'-separated lists, and index
            // i pairs them. The count 100 caps each split at 100 pieces, with the last piece
            // holding any remainder.
            string[] sources   = valueSources.ToString( 0, valueSources.Length ).Split(new char[] { ';' }, 100);
            string[] srcTypes  = valueSourceType.ToString( 0, valueSourceType.Length ).Split(new char[] { ';' }, 100);
            TreeListNode sourceNode = null;

            if( sources.Length > 0 )
            {
               int i = 0;

               foreach( string source in sources )
               {
                  // Icon index 1 marks the default source and 0 any other source; ToggleSourceIcon
                  // relies on this pairing.
                  int defaultSrc = ( m_DefaultSource == null || false == source.Equals( m_DefaultSource ) )? 0 : 1;
                  int sourceType = 0;

                  // A type that does not parse leaves sourceType at 0, which has no dictionary
                  // entry, so that node's tooltip is empty.
                  int.TryParse( srcTypes[i++], out sourceType );

                  TreeListNode node = treeListSources.AppendNode( null, null, new SourceListNodeTag( source, sourceType ));
                  node.SetValue( "name", source );
                  node.ImageIndex = defaultSrc;
                  node.SelectImageIndex = defaultSrc;

                  // A node is a focus candidate if it is the previously focused source or the
                  // default; when several match, the last one in list order is kept.
                  if( false == string.IsNullOrEmpty( sourceName ) && sourceName.Equals( source ) ||
                      defaultSrc == 1 )
                  {
                     sourceNode = node;
                  }
               }
            }
            if( null != sourceNode )
            {
               treeListSources.FocusedNode = sourceNode;
            }
            // Sorting is applied after all nodes are appended, so the tree shows the sources by
            // name in ascending order.
            treeListSources.Columns["name"].SortOrder = SortOrder.Ascending;
         }
         DoButtons();
      }

      /// <summary>
      /// Set, Properties and Delete all act on the focused node, so they are enabled only while one
      /// exists; New, Create, Help and Close stay enabled.
      /// </summary>
      private void DoButtons()
      {
         bool enable = ( treeListSources.FocusedNode != null );

         simpleButtonSet.Enabled        = enable;
         simpleButtonProperties.Enabled = enable;
         simpleButtonDelete.Enabled     = enable;
      }

      private void InitSourceTypeTable()
      {
         m_SourceTypeDictionary = new Dictionary<string, string>();

         m_SourceTypeDictionary.Add( 11.ToString(), "Software VRS -- ISIS scanning with Image Processing (AIPE)" );
         m_SourceTypeDictionary.Add( 12.ToString(), "Software VRS -- ISIS scanning" );
         m_SourceTypeDictionary.Add( 13.ToString(), "ISIS scanning with Image Processing (AIPE)" );
         m_SourceTypeDictionary.Add( 14.ToString(), "ISIS scanning" );
         m_SourceTypeDictionary.Add( 21.ToString(), "Software VRS -- TWAIN scanning with Image Processing (AIPE)" );
         m_SourceTypeDictionary.Add( 22.ToString(), "Software VRS -- TWAIN scanning" );
         m_SourceTypeDictionary.Add( 23.ToString(), "TWAIN scanning with Image Processing (AIPE)" );
         m_SourceTypeDictionary.Add( 24.ToString(), "TWAIN scanning" );
         m_SourceTypeDictionary.Add( 31.ToString(), "Hardware VRS -- SCSI scanning with Image processing (AIPE)" );
         m_SourceTypeDictionary.Add( 32.ToString(), "Hardware  VRS -- SCSI scanning" );
         m_SourceTypeDictionary.Add( 71.ToString(), "Galtarix Software -- Import from disk with image processing" );
         m_SourceTypeDictionary.Add( 72.ToString(), "Galtarix Software -- Import from disk without image processing" );
      }

      /// <summary>
      /// Toggle between 'default' and 'non-default' icon.
      /// </summary>
      private void ToggleSourceIcon( string sourceName )
      {
         foreach( TreeListNode node in treeListSources.Nodes )
         {
            // Assumes every top-level node was created with a SourceListNodeTag, as InitList and
            // simpleButtonNew_Click do. Only top-level nodes are searched, which covers this flat
            // list.
            SourceListNodeTag tag = (SourceListNodeTag)node.Tag;

            if( false == tag.m_SourceName.Equals( sourceName ))
            {
               continue;
            }
            int currentIndex = node.ImageIndex;

            // Switch between icon indexes
            //
            node.ImageIndex = (( 0 == currentIndex )? 1 : 0 );
            // Flips only the first node whose name matches, so callers must know its current icon:
            // clearing the old default flips 1 to 0, and marking the new one flips 0 to 1.
            node.SelectImageIndex = (( 0 == currentIndex )? 1 : 0 );
            break;
         }
      }

      /// <summary>
      /// Custom draws the focused cell so the highlight covers only the text instead of the whole
      /// row.
      /// </summary>
      private void treeListSources_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
      {
         TreeList sourcesTreeList = sender as TreeList;

         if( e.Node == sourcesTreeList.FocusedNode )
         {
            // Erase the selected highlight
            //
            e.Graphics.FillRectangle( SystemBrushes.Window, e.Bounds );

            // The highlight box starts at the cell content origin and is as wide as the measured
            // text plus 1 pixel, so the last character is not clipped.
            Rectangle bounds = new Rectangle(
               e.EditViewInfo.ContentRect.Left,
               e.EditViewInfo.ContentRect.Top,
               Convert.ToInt32( e.Graphics.MeasureString( e.CellText, treeListSources.Font ).Width + 1.0f ),
               Convert.ToInt32( e.Graphics.MeasureString( e.CellText, treeListSources.Font ).Height ));

            e.Graphics.FillRectangle( SystemBrushes.Highlight, bounds );
            e.Graphics.DrawString( e.CellText, treeListSources.Font, SystemBrushes.HighlightText, bounds );

            // Setting Handled stops the tree from drawing its default selection over this
            // painting; cells of other nodes are left to default drawing.
            e.Handled = true;
         }
      }

      private void toolTipConfigureSources_GetActiveObjectInfo( object sender, ToolTipControllerGetActiveObjectInfoEventArgs e )
      {
         // Check if it's a Source tooltip...
         //
         if( e.SelectedControl is TreeList )
         {
            TreeList tree = e.SelectedControl as TreeList;
            TreeListHitInfo info = tree.CalcHitInfo( e.ControlMousePosition );

            // Only hits on a cell produce a tooltip; hovering over empty space, lines or buttons
            // leaves e.Info unset.
            if( info.HitInfoType == HitInfoType.Cell )
            {
               string    tipText;
               // The cell info object identifies the tooltip target, so the controller can tell
               // when the mouse moves to another cell and the tip text should change.
               Object    currInfo = new TreeListCellToolTipInfo( info.Node, info.Column, null );
               SourceListNodeTag tag = (SourceListNodeTag)info.Node.Tag;

               tipText = SourceTypeInt2String( tag.m_SourceTypeInt );
               e.Info = new ToolTipControlInfo( currInfo, tipText );
            }
         }
      }

      /// <summary>
      /// Makes the focused source the default in the backend, then swaps the two icons locally
      /// instead of reloading the list.
      /// </summary>
      private void simpleButtonSet_Click(object sender, EventArgs e)
      {
         if( treeListSources.Selection.Count == 0 )
         {
            return;
         }
         // Get the current selected source name
         //
         TreeListNode node = treeListSources.FocusedNode;
         SourceListNodeTag tag = (SourceListNodeTag)node.Tag;
         int returnCode = ScannerConfigUtils.ScannerConfig_SetScannerDefaultSource( m_ScannerInfo.Name, tag.m_SourceName );

         if( returnCode == 0 )
         {
            // Toggle the icon for the old "default source" to "non-default source"...
            //
            if( m_DefaultSource != null )
            {
               // The old default is flipped back to the plain icon first, while m_DefaultSource
               // still holds its name.
               ToggleSourceIcon( m_DefaultSource );
            }
            // Toggle the icon for the new "default source" to a "default source"...
            //
            m_DefaultSource = tag.m_SourceName;
            ToggleSourceIcon( m_DefaultSource );

            treeListSources.Refresh();
         }
         else
         {
            string msg = string.Format( Resources.Error_SetDeviceDefaultSource, returnCode.ToString() );
            Utilities.ShowError( this, msg, Resources.DialogTitle_ConfigurationError );
            Utilities.WriteToEventLog( "Galtarix VRS Administration Console", msg, EventLogEntryType.Error );
         }
      }

      /// <summary>
      /// An empty name opens SourceProperties for a new source. The tree is changed only when the
      /// dialog returns OK and reports that a source was created.
      /// </summary>
      private void simpleButtonNew_Click(object sender, EventArgs e)
      {
         SourceProperties srcProperties = new SourceProperties( this, string.Empty );

         if( srcProperties.ShowDialog( this ) == DialogResult.OK )
         {
            if( true == srcProperties.NewSourceCreated )
            {
               // We added a new source...
               //
               string srcName = srcProperties.SourceName;
               // SourceType comes back as display text and is turned back into a number, which is
               // -1 when the text matches no dictionary entry.
               string newSrcName = srcProperties.SourceType;
               int newSrcType = SourceTypeString2Int( newSrcName );

               // Add this new source object...
               //
               TreeListNode node = treeListSources.AppendNode( null, null, new SourceListNodeTag( srcName, newSrcType ));
               node.SetValue( "name", srcName );
               node.ImageIndex = 0;
               node.SelectImageIndex = 0;

               // If a default source doesn't exist, making this the default...
               //
               StringBuilder defaultSource = new StringBuilder( 100, 100 );
               int ret = ScannerConfigUtils.ScannerConfig_GetScannerDefaultSource( m_ScannerInfo.Name, defaultSource, 100 );

               // Only the returned text length is checked: an empty default means the scanner has
               // none, so the new source becomes the default and its icon flips from 0 to 1.
               if( defaultSource.Length == 0 )
               {
                  ret = ScannerConfigUtils.ScannerConfig_SetScannerDefaultSource( m_ScannerInfo.Name, srcName );

                  if( ret == 0 )
                  {
                     ToggleSourceIcon( srcName );
                     m_DefaultSource = srcName;
                  }
                  else
                  {
                     string msg = string.Format( Resources.Error_SetDeviceDefaultSource, ret.ToString() );
                     Utilities.ShowError( this, msg, Resources.DialogTitle_ConfigurationError );
                     Utilities.WriteToEventLog( "Galtarix VRS Administration Console", msg, EventLogEntryType.Error );
                  }
               }
               treeListSources.FocusedNode = node;

               DoButtons();
            }
         }
         // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
         // whatever the dialog result was.
         srcProperties.Dispose();
      }

      private void simpleButtonDelete_Click(object sender, EventArgs e)
      {
         if( treeListSources.Selection.Count == 0 )
         {
            return;
         }
         // Get the current selected source name
         //
         TreeListNode node = treeListSources.FocusedNode;
         SourceListNodeTag tag = (SourceListNodeTag)node.Tag;
         string sourceName = tag.m_SourceName;

         // Button2 makes No the default answer, so pressing Enter does not delete.
         if( Utilities.AskQuestion( this, string.Format( Resources.Warning_DeleteSource, sourceName ),
            Resources.DialogTitle_DeleteSource, MessageBoxDefaultButton.Button2 ) == DialogResult.No )
         {
            return;
         }
         // Checked before the backend delete, because afterwards the node and its name are gone
         // from the tree.
         bool deletingDefaultSource = m_DefaultSource != null && sourceName.Equals( m_DefaultSource );

         // Delete the selected source...
         //
         int returnCode = ScannerConfigUtils.ScannerConfig_DeleteSource( m_ScannerInfo.Name, sourceName );

         if( returnCode != 0 )
         {
            string msg = string.Format( Resources.Error_DeleteSource, returnCode.ToString() );
            Utilities.ShowError( this, msg, Resources.DialogTitle_ConfigurationError );
            Utilities.WriteToEventLog( "Galtarix VRS Administration Console", msg, EventLogEntryType.Error );
            // If the backend delete fails, the tree is left unchanged.
            return;
         }
         // Remove old entry from the list
         //
         treeListSources.Nodes.Remove( node );
         treeListSources.FocusedNode = null;

         DoButtons();

         // Deleting the default promotes the first remaining node in the Nodes collection to
         // default; if none remain, m_DefaultSource stays null.
         if( deletingDefaultSource )
         {
            m_DefaultSource = null;

            // Now select the next default source...
            //
            if( 0 < treeListSources.Nodes.Count )
            {
               SourceListNodeTag defaultTag = (SourceListNodeTag)treeListSources.Nodes[0].Tag;
               string defaultSrc = defaultTag.m_SourceName;

               int ret = ScannerConfigUtils.ScannerConfig_SetScannerDefaultSource( m_ScannerInfo.Name, defaultSrc );

               if( ret == 0 )
               {
                  ToggleSourceIcon( defaultSrc );
                  m_DefaultSource = defaultSrc;
               }
               else
               {
                  string msg = string.Format( Resources.Error_SetDeviceDefaultSource, ret.ToString() );
                  Utilities.ShowError( this, msg, Resources.DialogTitle_ConfigurationError );
                  Utilities.WriteToEventLog( "Galtarix VRS Administration Console", msg, EventLogEntryType.Error );
               }
               treeListSources.FocusedNode = treeListSources.Nodes[0];

               DoButtons();
            }
         }
      }

      /// <summary>
      /// Opens SourceProperties with the existing name. The dialog result is ignored and the tree
      /// is not refreshed afterwards.
      /// </summary>
      private void simpleButtonProperties_Click(object sender, EventArgs e)
      {
         if( treeListSources.Selection.Count == 0 )
         {
            return;
         }
         // Get the current selected source name
         //
         TreeListNode node = treeListSources.FocusedNode;
         SourceListNodeTag tag = (SourceListNodeTag)node.Tag;

         SourceProperties srcProperties = new SourceProperties( this, tag.m_SourceName );

         srcProperties.ShowDialog( this );
         srcProperties.Dispose();
      }

      private void simpleButtonCreate_Click(object sender, EventArgs e)
      {
         // The previous cursor is saved so it can be restored once the backend call and the reload
         // finish.
         Cursor cursor = Cursor.Current;

         Cursor.Current = Cursors.WaitCursor;

         // Create the standard sources...
         //
         int ret = ScannerConfigUtils.ScannerConfig_CreateStandardSources( m_ScannerInfo.Name, m_ScannerInfo.Driver );

         if( ret != 0 )
         {
            string msg = string.Format( Resources.Error_CreateStandardSources, ret.ToString() );
            Utilities.ShowError( this, msg, Resources.DialogTitle_ConfigurationError );
            Utilities.WriteToEventLog( "Galtarix VRS Administration Console", msg, EventLogEntryType.Error );
         }

         // Now re-Read the sources list
         //
         InitList();

         Cursor.Current = cursor;
      }

      private void simpleButtonClose_Click(object sender, EventArgs e)
      {
         // The designer also gives this button DialogResult.Cancel and makes it both AcceptButton
         // and CancelButton, so Enter and Esc close the dialog too.
         Close();
      }

      private void treeListSources_DoubleClick(object sender, EventArgs e)
      {
         // Shares the Properties handler, which returns early when nothing is selected.
         simpleButtonProperties_Click( sender, e );
      }

      private void treeListSources_AfterFocusNode(object sender, NodeEventArgs e)
      {
         // Keeps button enabling in step with every focus change, including focus set from code.
         DoButtons();
      }

      private void simpleButtonHelp_Click(object sender, EventArgs e)
      {
         // Help is handed to the owning control under the topic key "ConfigureSources"; with no
         // owner, an error is shown and logged.
         if( null != m_ScannerConfiguration )
         {
            m_ScannerConfiguration.ShowScannerConfigurationHelp( "ConfigureSources" );
         }
         else
         {
            Utilities.ShowError( this, Resources.Error_NoHelp, Resources.DialogTitle_Error );
            Utilities.WriteToEventLog( "Galtarix VRS Administration Console", Resources.Error_NoHelp, EventLogEntryType.Error );
         }
      }

      private void ConfigureSources_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
         simpleButtonHelp_Click( sender, hlpevent );

         // Marks the F1 request as handled so it does not go on to the parent controls after the
         // dialog's own help has been shown.
         hlpevent.Handled = true;
      }
   }
}
