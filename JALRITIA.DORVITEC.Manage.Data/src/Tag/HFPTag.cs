namespace JALRITIA.DORVITEC.Manage.Tag
{
    /// <summary>
    /// Numbered field tags: TagN is the tag "N".
    /// </summary>
    public class HFPTag
    {
        public const string Tag1 = "1";
        public const string Tag2 = "2";
        public const string Tag3 = "3";
        public const string Tag4 = "4";
        public const string Tag5 = "5";
        public const string Tag6 = "6";
        public const string Tag7 = "7";
        public const string Tag8 = "8";
        public const string Tag9 = "9";
        public const string Tag10 = "10";
        public const string Tag11 = "11";
        public const string Tag12 = "12";
        public const string Tag13 = "13";
        public const string Tag14 = "14";
        public const string Tag15 = "15";
        public const string Tag16 = "16";
    }
}
