/*
 * Holds two Inspector-editable strings, a local video file name and a web address, with no
 * behaviour.
 */
using UnityEngine;

public class VideoPlayerMonoBehaviour : MonoBehaviour {

    public string m_localPath = "video.mp4";
    public string m_webUrl = "Http://";
}
