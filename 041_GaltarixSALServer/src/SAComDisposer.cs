using System;
using System.Runtime.InteropServices;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// Class that unloads an COM object when disposed.
    /// </summary>
    internal class SAComDisposer : IDisposable
    {
        private object comObject;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="comObject"> COM object to be unloaded </param>
        public SAComDisposer(object comObject)
        {
            this.comObject = comObject;
        }
        
        /// <summary>
        /// Implements <b> IDisposable.Dispose() </b>
        /// </summary>
        public void Dispose()
        {
            // Only a COM wrapper is released; the licence store may be a managed object (Mono).
            if (this.comObject != null && Marshal.IsComObject(comObject))
            {
               Marshal.ReleaseComObject(comObject);
            }
        }
    }
}
