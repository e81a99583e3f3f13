/*
 * Takes a JPG screenshot at the end of a frame and keeps the bytes in data. It then shows the
 * picture in StartAR's photoShow, which needs that singleton in the scene, and passes the same
 * bytes to the native side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TakePictures : MonoBehaviour {
    /// <summary>
    /// 截图照片Texture存储
    /// </summary>
    public byte[] data;

    #region//单例模式
    private static TakePictures _instance;
    public static TakePictures GetInstance
    {
        get
        {
            if (!_instance)
            {
                _instance = (TakePictures)FindObjectOfType(typeof(TakePictures));
            }
            return _instance;
        }
    }
    #endregion

    /// <summary>
    /// 调用截屏协成
    /// </summary>
    public void ImageSave()
    {
        StartCoroutine(PictureSendAndroidIos());
    }

    /// <summary>
    ///等到帧结束后显示Canvas并截图，然后展示照片并发送给原生端
    /// </summary>
    /// <returns></returns>
    IEnumerator PictureSendAndroidIos()
    {
        // ReadPixels is only valid once rendering for the frame has finished.
        yield return new WaitForEndOfFrame();//等到当前帧结束
        // The pixels read below come from the frame that has already rendered, so turning the
        // Canvas on here only affects later frames.
        PublicMethod.GameObjectMark("Canvas", true);
        //按照当前屏幕宽、高创建一张Texture2D
        Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        //读取屏幕像素信息并存储为Texture2D
        screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        //将CG代表的图像数据应用到screenShot，即创建并保存该图像
        screenShot.Apply();

        //将Texture编码为JPG数据
        data = screenShot.EncodeToJPG();
        //销毁上一张截图，以免内存增长
        Destroy(StartAR.GetInstance.photoShow.texture);
        // photoShow now owns this texture, and the next capture destroys it.
        StartAR.GetInstance.photoShow.texture = screenShot;

        AndroidIosSDK.UnityTakePicture(data);
    }
}
