/*
 * Rewrites vertical-grid row captions, replacing every "*" with "#", across a whole tree of rows.
 */
using System;
using DevExpress.XtraVerticalGrid.Rows;

namespace OutlookSyncDb.Common
{
  public static class PropertyGridHelpers
  {
    #region Static Methods

    /// <summary>
    /// Recurses into each row's ChildRows, so nested rows at any depth are covered. It also
    /// rewrites each caption of a multi-editor row, which carries several captions; null captions
    /// stay null through ?.
    /// </summary>
    public static void ReplaceStarSymbolsToHashtag(VGridRows rows)
    {
      const string hashTag = "#";
      foreach (BaseRow row in rows)
      {
        if (row is BaseRow baseRow)
        {
          baseRow.Properties.Caption = baseRow.Properties.Caption?.Replace("*", hashTag);
          ReplaceStarSymbolsToHashtag(baseRow.ChildRows);
        }

        if (row is MultiEditorRow multiEditorRow)
        {
          foreach (MultiEditorRowProperties rowProperties in multiEditorRow.PropertiesCollection)
          {
            rowProperties.Caption = rowProperties.Caption?.Replace("*", hashTag);
          }
        }
      }
    }

    #endregion
  }
}
