/*
 * Bundles an array of file paths with a list of pages under one object.
 */
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.Common.JobBaseManager;

namespace WelraNia.UI.DocumentManagerFS
{
    class DocumentSavingState
    {
        public string[] Files;
        public IList<PageBase> Pages;
    }
}
