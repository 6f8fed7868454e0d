/*
 * Carries the pages added in one operation; the constructor keeps the caller's list itself.
 */
using System;
using System.Collections.Generic;

namespace WelraNia.UI.Common.BatchViewer
{
	public class AddedPagesEventArgs:EventArgs
	{
		public List<IItemView> Pages = new List<IItemView>();
		public AddedPagesEventArgs(List<IItemView> pages)
		{
			Pages = pages;
		}
	}
}
