/*
 * Adds to ClientControl a static method that fits the AsyncCallback signature and ignores its
 * argument.
 */
using System;

using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;

namespace JALRITIA.DORVITEC.Manage.Member {
    public partial class ClientControl: DORVITECControl 
    {

        /// <summary>
        /// The body is empty, so the result passed in is never read.
        /// </summary>
        private static void IgnoreAsyncResult(IAsyncResult result){
        }

    }

}
