/*
 * Runs the AR scene's screen-level logic: it holds UI references set in the editor and finds its
 * one scene instance on demand. A named timer coroutine gives recognition ten seconds and then
 * pauses it and swaps the scan panel for the resume panel; EndWait cancels that timer. Each frame
 * it also handles the Escape key and shows or hides the offline notice when connectivity changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HiAR;
using UnityEngine.UI;

public class StartAR : MonoBehaviour
{

    //声明明显，在editor界面可以设置的变量
    //加载条
    public Image loadProgressImage;
    //加载数字
    public Text loadProgressText;
    //当前条目名
    public Text caseNameText;

    //注释按钮
    public Button cloudGraph;

    //声明照片展示
    public RawImage photoShow;

    public bool boxButtonC = false;
    bool netTipActive;

    #region 获取唯一实例的静态方法
    private static StartAR _instance;

    /// <summary>
    /// Looks up the scene instance on first access and caches it, searching again if the cached
    /// object was destroyed; returns null when no StartAR exists.
    /// </summary>
    public static StartAR GetInstance
    {
        get
        {
            if (!_instance)
            {
                _instance = (StartAR)FindObjectOfType(typeof(StartAR));
            }

            return _instance;
        }
    }
    #endregion

    /// <summary>
    /// 10秒钟后暂停识别，并显示重新扫描面板
    /// </summary>
    public void StartWait()
    {
        // Started by name so that EndWait can stop it with the same string; calling this twice
        // runs two timers.
        StartCoroutine("Wait");
    }
    public void EndWait()
    {
        StopCoroutine("Wait");
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(10f);

        HiAREngine.instance.PauseRecognition();
        PublicMethod.GameObjectMark("Canvas/ScanPanel",false);
        PublicMethod.GameObjectMark("Canvas/ResumeScanPanel", true);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            {
                HiAREngine.instance.PauseRecognition();
                AndroidIosSDK.ToNative();
            }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // The flag makes the panel switch only on a change in reachability, not on every
            // frame.
            if (!netTipActive)
            {
                Debug.Log("网络不可以");
                PublicMethod.GameObjectMark("Canvas/NetTipPanel",true);
                netTipActive = true;
            }
        }
        else
        {
            if (netTipActive)
            {
                Debug.Log("网络可以");
                PublicMethod.GameObjectMark("Canvas/NetTipPanel", false);
                netTipActive = false;
            }
        }
    }
}
