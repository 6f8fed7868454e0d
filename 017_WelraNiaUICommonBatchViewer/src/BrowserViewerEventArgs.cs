using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelraNia.UI.Common.BatchViewer
{
	#region Concrete event argument classes

	/// <summary>
	/// キー操作をイベントで通知する際に、引数となるクラスです。
	/// </summary>
	public class KeyboardEventArgs : EventArgs
	{
		/// <summary>
		/// キー操作をイベントで通知する際に、引数となるクラスのコンストラクター
		/// </summary>
		/// <param name="keys">操作されたキー</param>
		public KeyboardEventArgs(Keys keys)
		{
			this.Keys = keys;
		}

		/// <summary>
		/// キーを取得します。
		/// </summary>
		public readonly Keys Keys;
	}

	/// <summary>
	/// グループIDのリストを通知するイベント引数。
	/// </summary>
	public class GroupsEventArgs : EventArgs
	{
		/// <summary>
		/// グループIDのリストを指定して初期化します。
		/// </summary>
		/// <param name="groupIds">追加又は、追加されたGroupのID</param>
		public GroupsEventArgs(List<GroupId> groupIds)
		{
			this.GroupIds = groupIds;
		}

		/// <summary>
		/// 追加又は、追加されたGroupのID を取得します。
		/// </summary>
		public readonly List<GroupId> GroupIds;
	}

	/// <summary>
	/// マウスで指定されるグループの情報を指定します。
	/// </summary>
	public class GroupEventArgs : EventArgs
	{
		/// <summary>
		/// 指定されたグループのID
		/// </summary>
		/// <param name="groupId">ID</param>
		public GroupEventArgs(GroupId groupId)
		{
			this.GroupId = groupId;
		}

		/// <summary>
		/// 指定されたグループのID
		/// </summary>
		public readonly GroupId GroupId;
	}

	/// <summary>
	/// 指定されるアイテムの情報を指定します。
	/// </summary>
	public class ItemsEventArgs : EventArgs
	{
		/// <summary>
		/// グループIDごとのアイテムIDのリストを指定して初期化します。
		/// </summary>
		/// <param name="itemIds">グループIDごとのアイテムID</param>
		public ItemsEventArgs(SortedList<GroupId, List<ItemId>> itemIds)
		{
			this.ItemIds = itemIds;
		}

		/// <summary>
		/// グループIDごとのアイテムIDのリスト
		/// </summary>
		public readonly SortedList<GroupId, List<ItemId>> ItemIds;
	}

	/// <summary>
	/// アイテムを指定するのに使用されるイベント引数を定義します。
	/// </summary>
	public class ItemEventArgs : EventArgs
	{
		/// <summary>
		/// ItemEventArgsクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="groupId">イベントデータが発生するグループのID</param>
		/// <param name="itemId">イベントデータが発生するアイテムのID</param>
		public ItemEventArgs(GroupId groupId, ItemId itemId)
		{
			this.GroupId = groupId;
			this.ItemId = itemId;
		}

		/// <summary>
		/// イベントデータが発生するグループのIDを取得します。
		/// </summary>
		public readonly GroupId GroupId;

		/// <summary>
		/// イベントデータが発生するアイテムのIDを取得します。
		/// </summary>
		public readonly ItemId ItemId;
	}

	/// <summary>
	/// スクロール範囲の変更を通知するイベントの引数です。
	/// </summary>
	public class SimpleScrollEventArgs : EventArgs
	{
		/// <summary>
		/// イベントデータを初期化します。
		/// </summary>
		/// <param name="min">範囲の下端</param>
		/// <param name="max">範囲の上端</param>
		/// <param name="large">スクロールの大きな変化を適用する値</param>
		/// <param name="small">スクロールの小さな変化を適用する値</param>
		/// <param name="val">スクロールボックスの位置</param>
		public SimpleScrollEventArgs(int min, int max, int large, int small, int val)
		{
			this.Minimum = min;
			this.Maximum = max;
			this.LargeChange = large;
			this.SmallChange = small;
			this.Value = val;
		}

		/// <summary>
		/// 範囲の下端 を取得します。
		/// </summary>
		public readonly int Minimum;

		/// <summary>
		/// 範囲の上端 を取得します。
		/// </summary>
		public readonly int Maximum;

		/// <summary>
		/// 大変更量 を取得します。
		/// </summary>
		public readonly int LargeChange;

		/// <summary>
		/// 小変更量 を取得します。
		/// </summary>
		public readonly int SmallChange;

		/// <summary>
		/// スクロールボックスの位置 を取得します。
		/// </summary>
		public readonly int Value;
	}

	/// <summary>
	/// マウスで指定されるグループの情報を指定します。
	/// </summary>
	public class MouseEventWithGroupArgs : System.Windows.Forms.MouseEventArgs
	{
		/// <summary>
		/// マウスで指定されたグループがあれば、グループを知らせる
		/// </summary>
		/// <param name="args">MouseEventArgs</param>
		/// <param name="g">マウスで指定されたグループ </param>
		public MouseEventWithGroupArgs(System.Windows.Forms.MouseEventArgs args, IGroup g)
			: base(args.Button, args.Clicks, args.X, args.Y, args.Delta)
		{
			this.Group = g;
		}

		/// <summary>
		/// マウスで指定されたグループを示します。指定が無い場合はnullが設定される
		/// </summary>
		public readonly IGroup Group;
	}

	/// <summary>
	/// MouseEventWithGroupArgsのOnTitle
	///  に対してMouseEventWithGroupPositionArgsを作成します。
	/// </summary>
	public class MouseEventWithGroupPositionArgs : MouseEventWithGroupArgs
	{
		readonly public bool OnTitle;

		public MouseEventWithGroupPositionArgs(System.Windows.Forms.MouseEventArgs args, IGroup g, bool onTitle)
			: base(args, g)
		{
			this.OnTitle = onTitle;
		}
	}

	/// <summary>
	/// マウスで指定されるアイテムの情報を指定します。
	/// </summary>
	public class MouseEventWithItemArgs : System.Windows.Forms.MouseEventArgs
	{
		/// <summary>
		///	マウスで指定された位置を知らせる
		/// </summary>
		public readonly bool AtLeftOfItem = true;

		/// <summary>
		///	マウスで指定された位置を知らせる
		/// </summary>
		public readonly bool AtTopOfItem = true;

		/// <summary>
		/// マウスで指定されたグループを示します。指定が無い場合はnullが設定される
		/// </summary>
		public readonly IGroup Group;

		/// <summary>
		/// マウスで指定されたアイテムを示します。指定が無い場合はnullが設定される
		/// </summary>
		public readonly IItem Item;

		/// <summary>
		/// マウスで指定されたアイテムを示します。指定が無い場合はnullが設定される
		/// </summary>
		/// <param name="args">MouseEventArgs</param>
		/// <param name="g">マウスで指定されたグループ</param>
		/// <param name="i">マウスで指定されたアイテム</param>
		/// <param name="atLeft">マウスで指定された位置</param>
		/// <param name="atTop">マウスで指定された位置</param>
		public MouseEventWithItemArgs(
			System.Windows.Forms.MouseEventArgs args, IGroup g,
			IItem i, bool atLeft, bool atTop)
			: base(args.Button, args.Clicks, args.X, args.Y, args.Delta)
		{
			this.Group = g;
			this.Item = i;
			this.AtLeftOfItem = atLeft;
			this.AtTopOfItem = atTop;
		}

		/// <summary>
		/// マウスで指定されたアイテムを示します。指定が無い場合はnullが設定される
		/// </summary>
		/// <param name="args">MouseEventArgs</param>
		/// <param name="g">マウスで指定されたグループ</param>
		/// <param name="i">マウスで指定されたアイテム</param>
		public MouseEventWithItemArgs(System.Windows.Forms.MouseEventArgs args, IGroup g, IItem i)
			: base(args.Button, args.Clicks, args.X, args.Y, args.Delta)
		{
			this.Group = g;
			this.Item = i;
		}
	}
	/// <summary>
	/// MouseEventWithItemArgsのBeforeItem
	///  に対してMouseEventWithItemPositionArgsを作成します。
	/// </summary>
	public class MouseEventWithItemPositionArgs : MouseEventWithItemArgs
	{
		readonly public bool BeforeItem;

		public MouseEventWithItemPositionArgs(System.Windows.Forms.MouseEventArgs args, IGroup g, IItem i, bool before)
			: base(args, g, i)
		{
			this.BeforeItem = before;
		}
	}

	/// <summary>
	/// キーボード操作によるアクションを通知するイベントの引数です。
	/// </summary>
	public class KeyboardActionEventArgs : EventArgs
	{
		public readonly Action Action;

		public KeyboardActionEventArgs(Action action)
		{
			this.Action = action;
		}
	}

	/// <summary>
	/// アイテムをグループ中のUpまたは、Downに移動させるのに使います。
	/// </summary>
	public class KeyUpDownActionEventArgs : KeyboardActionEventArgs
	{
		public readonly ItemId ItemID = null;
		public KeyUpDownActionEventArgs(ItemId itemID)
			: base(Action.RequestMoveItemUpDown)
		{
			this.ItemID = itemID;
		}
	}
	#endregion
}
