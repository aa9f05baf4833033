namespace GooglePlayGames.BasicApi
{
    // Defines the capture mode to use with videos.
    public enum VideoCaptureMode
    {
        // If capturing has not been started, this will be the value for VideoCaptureState
        Unknown = -1,

        // Indicates captured video is stored to file.
        File = 0,

        // Indicates captured video is streamed to YouTube. (Only if the YT SDK is included) <B>Currently not supported and not included in the binary distribution<B/>.  
        Stream = 1
    }

    // Defines the quality of a captured video.
    public enum VideoQualityLevel
    {
        // If capturing has not been started, this will be the value for VideoCaptureState
        Unknown = -1,

        /// <summary>
        /// Levels rise with value. A default 0 means SD; only -1 means Unknown.
        /// </summary>
        SD = 0,

        HD = 1,

        XHD = 2,

        FullHD = 3
    }

    //Indicates whether the video capture overlay is showing, or a video is being captured.
    //Valid only when broadcasting or recording is supported. 
    public enum VideoCaptureOverlayState
    {
        // If capturing has not been started, this will be the value for VideoCaptureState
        Unknown = -1,

        /// <summary>
        /// Numbering skips 0, so a default 0 matches no state, unlike Unknown at -1.
        /// </summary>
        Shown = 1,

        Started = 2,

        Stopped = 3,

        Dismissed = 4
    }
}
