/*
 * Holds integer constants, internal to this assembly through the class's default access; callers
 * compile their values in directly.
 */
namespace QuaneRen.Devices.Printers.WelteVanPrn {
    class Const {
        public const int MaxCommandNumber = 255;
        public const int RepeatCount = 3;
        public const int ReadTimeOut = 60000;
        public const int TextLineLength = 37;
        public const int CommentLineLength = 27;
        public const int maxLogoWidth = 448;
        public const int maxLogoHeight = 1050;
    }
}
