/*
 * Turns a finished data callback into typed success or failure calls for one result type. Response
 * reads the caller's flag for the event's sequence from the control. It goes on only when the
 * control reports that it removed that sequence, and then branches on the result code.
 */
using JALRITIA.DORVITEC.Controls;
using System;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class DataResponse<T>
    {
        public delegate void DataSuccess(Object flag, PageResult<T> result);
        public delegate void OriginalFail(DataEventArgs<Object, long, int> e);
        DORVITECControl control;
        public DataResponse(DORVITECControl control)
        {
            this.control = control;
        }

        public DataSuccess Success { get; set; }

        public Action<int> Fail { get; set; }

        public OriginalFail FailAll { get; set; }

        public void Response(Object sender, EventArgs args)
        {
            DataEventArgs<Object, long, int> e = args as DataEventArgs<Object, long, int>;
            Object flag = control.GetSequence(e.Data2);
            // Data3 of zero means success, and Data1 goes to Success as a PageResult<T>, or as
            // null when it is some other type. Otherwise Fail gets the code when it is set, and
            // FailAll is used only when Fail is null.
            if (control.RemoveSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    PageResult<T> result = null;
                    if (e.Data1 != null)
                    {
                        result = e.Data1 as PageResult<T>;
                    }
                    if (Success != null)
                    {
                        Success(flag, result);
                    }
                }
                else
                {
                    if (Fail != null)
                    {
                        Fail(e.Data3);
                    }
                    else if (FailAll != null)
                    {
                        FailAll(e);
                    }
                }
            }
        }
    }
}
