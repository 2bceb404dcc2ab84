// Stand-in for Unity, written for these scripts. A display of 1920x1080 with a handful of resolutions; reports changes.
namespace UnityEngine
{
    public static class Screen
    {
        private static int _width = 1920;
        private static int _height = 1080;
        private static bool _fullScreen = true;

        public static int width => _width;

        public static int height => _height;

        public static bool fullScreen
        {
            get => _fullScreen;
            set => SetResolution(_width, _height, value);
        }

        public static Resolution currentResolution => new Resolution { width = _width, height = _height };

        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1366, height = 768 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
            new Resolution { width = 1920, height = 1080 }
        };

        /// <summary>
        /// Takes effect at once here; Unity applies a resolution change when the current frame
        /// ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            if (width != _width || height != _height || fullscreen != _fullScreen)
            {
                _width = width;
                _height = height;
                _fullScreen = fullscreen;
                Engine.Event("screen " + width + "x" + height + " fullscreen " + fullscreen);
            }
        }

        internal static void Reset()
        {
            _width = 1920;
            _height = 1080;
            _fullScreen = true;
        }
    }
}
