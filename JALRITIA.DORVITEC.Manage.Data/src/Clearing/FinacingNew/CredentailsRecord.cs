/*
 * Extends FinacingCredentails with an operate type and a check status, opinion and time; CheckTime
 * stays null until set.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class CredentailsRecord : FinacingCredentails
    {
        public string OperateType { get; set; }

        public string CheckStatus { get; set; }

        public string CheckOpinion { get; set; }

        public DateTime? CheckTime { get; set; }
    }
}
