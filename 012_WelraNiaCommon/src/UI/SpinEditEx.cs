/*
 * Adds a SpinEdit editor and its repository item, registered together under c_SpinEditExName so
 * the editor framework can pair them by name. The item claims the Up and Down keys, so the editor
 * handles them itself instead of leaving them to its host. Both static constructors call
 * RegisterEditor, so registration happens whichever type is used first.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace WelraNia.Common.UI
{
  /// <summary>
  /// 继承开发组件的SpinEdit控件增加一些功能
  /// </summary>
  [UserRepositoryItem("RegisterEditor")]
  public class RepositoryItemSpinEditEx : RepositoryItemSpinEdit
  {
    /// <summary>
    /// 用于主编辑器和项编辑器的文本标识符。
    /// </summary>
    public const string c_SpinEditExName = "GaltarixSpinEditItemEx";

    /// <summary>
    /// Runs once, before the first use of this type, so the name is registered before any instance
    /// exists.
    /// </summary>
    static RepositoryItemSpinEditEx()
    {
      RegisterEditor();
    }

    public RepositoryItemSpinEditEx()
      : base()
    {
    }

    /// <summary>
    /// 获取编辑器的唯一文本名称。
    /// </summary>
    public override string EditorTypeName
    {
      get
      {
        return c_SpinEditExName;
      }
    }

    /// <summary>
    /// 如果 True，编辑器将处理指定的键。            
    /// </summary>
    /// <param name="keyData">包含按下的键的代码。</param>
    /// <returns>如果 True，编辑器将处理指定的键。</returns>
    public override bool IsNeededKey(Keys keyData)
    {
      // The key is matched exactly, so Shift+Up or Ctrl+Down falls through to the base decision.
      if (keyData == Keys.Up || keyData == Keys.Down)
        return true;

      return base.IsNeededKey(keyData);
    }
    /// <summary>
    /// Registers the editor.
    /// </summary>
    public static void RegisterEditor()
    {
      // Links the name to the editor type, repository item type, view-info type and painter that
      // the framework should use.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
        c_SpinEditExName,                   // SpinEdit编辑器名称
        typeof(SpinEditEx),                  // EditBox编辑器类型
        typeof(RepositoryItemSpinEditEx),    // 配置项类型
        typeof(BaseSpinEditViewInfo),        // 信息类型
        new ButtonEditPainter(),             // 绘制类型
        true));                              //是否是值
    }
  }

  /// <summary>
  /// 自定义的开发组件SpinEdit
  /// </summary>
  public class SpinEditEx : SpinEdit
  {
    static SpinEditEx()
    {
      RepositoryItemSpinEditEx.RegisterEditor();
    }

    public SpinEditEx()
      : base()
    {
    }

    public override string EditorTypeName
    {
      get
      {
        // Returns the same name as the repository item, so the editor and its settings resolve to
        // the same registration entry.
        return RepositoryItemSpinEditEx.c_SpinEditExName;
      }
    }

    /// <summary>
    /// 获取包含设置存储库项。
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemSpinEditEx Properties
    {
      get
      {
        // The 'as' cast returns null, instead of throwing, if the stored item is not a
        // RepositoryItemSpinEditEx.
        return base.Properties as RepositoryItemSpinEditEx;
      }
    }
  }

}
