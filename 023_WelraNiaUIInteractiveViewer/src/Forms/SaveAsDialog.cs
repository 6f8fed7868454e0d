/*
 * Saves settings under a new profile name: after the name validates, a name already in ProfileList
 * must first be confirmed by PromptForExistingProfile, then the name goes into VrsProfileName and
 * SaveAsController is pushed.
 */
using System.Windows.Forms;
using WelraNia.Administration.Console.ProfileManager;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace WelraNia.UI.InteractiveViewer.Forms
{
	class SaveAsDialog : NewProfile
	{
		public VrsProfileList ProfileList
		{
			get;
			set;
		}

		public ButtonController SaveAsController
		{
			get;
			set;
		}

		public Setting<string> VrsProfileName
		{
			get;
			set;
		}

		protected override void OnNewProfileNameValidated()
		{
			if (ProfileList.FindProfile(NewProfileName) != -1)
			{
				if (PromptForExistingProfile(NewProfileName))
				{
					DoSaveAsProfile();
				}
			}
			else
			{
				DoSaveAsProfile();
			}
		}

		private void DoSaveAsProfile()
		{
			// The name is stored before Push, so whatever runs on the push already sees it.
			VrsProfileName.Value = NewProfileName;
			SaveAsController.Push();
		}
	}
}
