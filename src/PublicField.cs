/*
 * Holds static state shared by the scene's scripts: the chosen case name and code, which of case
 * or cloud mode is active, the camera and flash toggles, a cached root UI object and a few flags.
 * The private fields change only through these setters, so values last until something assigns
 * them again.
 */
using UnityEngine;

/// <summary>
/// 公共变量类
/// </summary>
public class PublicField {

    /// <summary>
    /// 案例Code
    /// </summary>
    private static string caseCode = string.Empty;

    /// <summary>
    /// 案例Code
    /// </summary>
    public static string CaseCode
    {
        get
        {
            return PublicField.caseCode;
        }
        set
        {
            PublicField.caseCode = value;
        }
    }

    /// <summary>
    /// 案例名称
    /// </summary>
    private static string caseName = string.Empty;

    /// <summary>
    /// 案例名称
    /// </summary>
    public static string CaseName
    {
        get
        {
            return PublicField.caseName;
        }
        set
        {
            PublicField.caseName = value;
        }
    }

    /// <summary>
    /// 是否是unity案例---bool
    /// </summary>
    private static bool unityCase;

    /// <summary>
    /// 是否是unity案例---bool
    /// </summary>
    public static bool UnityCase
    {
        get
        {
            return PublicField.unityCase;
        }
        set
        {
            PublicField.unityCase = value;
        }
    }

    /// <summary>
    /// 是否是unity云---bool
    /// </summary>
    private static bool unityCloud;

    /// <summary>
    /// 是否是unity云---bool
    /// </summary>
    public static bool UnityCloud
    {
        get
        {
            return PublicField.unityCloud;
        }
        set
        {
            PublicField.unityCloud = value;
        }
    }

    /// <summary>
    /// 闪光灯开关标识，开启/关闭
    /// </summary>
    private static bool flashLampMark = false;

    /// <summary>
    /// 闪光灯开关标识，开启/关闭
    /// </summary>
    public static bool FlashLampMark
    {
        get
        {
            return flashLampMark;
        }
        set
        {
            flashLampMark = value;
        }
    }

    /// <summary>
    /// 前后相机切换标识，前置 后置
    /// </summary>
    private static bool switchCameraMark = false;

    /// <summary>
    /// 前后相机切换标识，前置 后置
    /// </summary>
    public static bool SwitchCameraMark
    {
        get
        {
            return switchCameraMark;
        }
        set
        {
            switchCameraMark = value;
        }
    }


    /// <summary>
    /// 缓存输出字符串
    /// </summary>
    private static string testText;

    /// <summary>
    /// 缓存输出字符串
    /// </summary>
    public static string TestText
    {
        get
        {
            return testText;
        }
        set
        {
            testText = value;
        }
    }

    /// <summary>
    /// UI，GameObject物体
    /// </summary>
    private static GameObject gameObjectMarkRoot;

    /// <summary>
    /// UI，GameObject物体
    /// </summary>
    public static GameObject GameObjectMarkRoot
    {
        get
        {
            return gameObjectMarkRoot;
        }
        set
        {
            gameObjectMarkRoot = value;
        }
    }

    /// <summary>
    /// 视频加载 开启
    /// </summary>
    private static bool videoLoadBool;

    /// <summary>
    /// 视频加载 开启
    /// </summary>
    public static bool VideoLoadBool
    {
        get
        {
            return videoLoadBool;
        }
        set
        {
            videoLoadBool = value;
        }
    }


}
