/*
 * Sends requests from Unity to the host app: leaving AR, opening the cloud album and sharing a
 * screenshot. Each method checks the runtime platform first. On Android it calls a same-named
 * method on the current Unity activity through JNI. On iOS it calls a function linked into the app
 * binary, and on other platforms it only logs.
 */
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Unity调用Android/Ios的类
/// </summary>
public class AndroidIosSDK
{
    #region Android方法

    /// <summary>
    /// Shared by every Android call, and each call overwrites them with a fresh lookup of the
    /// current activity.
    /// </summary>
    static AndroidJavaClass javaClass;
    static AndroidJavaObject javaObject;

    #endregion

    #region Ios方法

    /// <summary>
    /// __Internal binds these to functions compiled into the iOS app itself, and they are reached
    /// only under the IPhonePlayer check.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void UnityToNative();
    [DllImport("__Internal")]
    private static extern void TakePicture(byte[] pictureJPG, int Length);
    [DllImport("__Internal")]
    private static extern void CloudGraph();

    #endregion

    #region 调用方法

    /// <summary>
    /// 我调用Native方法
    /// </summary>
    public static void ToNative()
    {
        //安卓
        if (Application.platform == RuntimePlatform.Android)
        {
            javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); //获取类名
            javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"); //获取对象本身
            javaObject.Call("UnityToNative"); //使用对象调用类中的方法
        }
        //IOS
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UnityToNative();
        }
        else
        {
            Debug.Log("其他设备模式下");
        }
    }

    /// <summary>
    /// 我调用Native方法
    /// </summary>
    public static void UnityCloudGraph()
    {
        //安卓
        if (Application.platform == RuntimePlatform.Android)
        {
            javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); //获取类名
            javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"); //获取对象本身
            javaObject.Call("CloudGraph"); //使用对象调用类中的方法
        }
        //IOS
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            CloudGraph();
        }
        else
        {
            Debug.Log("其他设备模式下");
        }
    }

    /// <summary>
    /// 唤起截图分享功能
    /// </summary>
    public static void UnityTakePicture(byte[] pictureJPG)
    {
        //安卓
        if (Application.platform == RuntimePlatform.Android)
        {
            javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); //获取类名
            javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"); //获取对象本身
            javaObject.Call("TakePicture", pictureJPG); //使用对象调用类中的方法
            
        }
        //IOS
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // iOS receives the JPEG bytes plus an explicit length, because a C array carries no
            // size. Android instead gets the managed array passed as a Java byte array.
            TakePicture(pictureJPG, pictureJPG.Length);
        }
        else
        {
            Debug.Log("其他设备模式下");
        }
    }

    #endregion
}
