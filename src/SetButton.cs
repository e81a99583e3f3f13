/*
 * Hosts the scan screen's button handlers: test entries for the two recognition modes, quitting,
 * resuming scanning, returning to the native app, photo capture and sharing, opening the cloud
 * album and switching cameras. The handlers work through AndroidIosInterface, AndroidIosSDK,
 * PublicMethod and the engine instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SetButton : MonoBehaviour
{
    //测试
    public void caseTest()
    {
        // Builds the name+code string that CallUnityCase splits on '+'.
        AndroidIosInterface.GetInstance.CallUnityCase("XiaoQiu" + "+" + "760f0518d0559400248773834cef11c9");
    }

    //测试
    public void cloudTest()
    {
        AndroidIosInterface.GetInstance.CallUnityCloud();
    }

    /// <summary>
    /// 退出AR应用
    /// </summary>
    public void ARQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// 继续扫描
    /// </summary>
    public void ResumeScan()
    {
        HiAREngine.instance.ResumeRecognition();

        PublicMethod.GameObjectMark("Canvas/ResumeScanPanel", false);
        PublicMethod.GameObjectMark("Canvas/ScanPanel", true);

        StartAR.GetInstance.StartWait();
    }

    /// <summary>
    /// 返回原生界面
    /// </summary>
    public void ReturnNative()
    {
        // Recognition is paused before control passes to the native screen. ResumeScan or a new
        // native call resumes it.
        HiAREngine.instance.PauseRecognition();

       Debug.Log("unity返回原生按钮");
       AndroidIosSDK.ToNative();
    }

    /// <summary>
    /// unity请求截图，到原生中进行分享
    /// </summary>
    public void pictureShare()
    {
        // An empty capture is only logged, and nothing is sent to native code.
        if (TakePictures.GetInstance.data.Length == 0)
        {
            Debug.Log("没有图片数据");
        }
        else
        {
            Debug.Log("有图片数据");
            AndroidIosSDK.UnityTakePicture(TakePictures.GetInstance.data);
        }
    }

    /// <summary>
    /// 摄像头拍照，到本地路径中
    /// </summary>
    public void TakePicture() 
    {
        //测试
        Debug.Log("进行拍照");

        PublicMethod.GameObjectMark("Canvas", false);
        
        TakePictures.GetInstance.ImageSave();
    }

    /// <summary>
    /// 云相册调用
    /// </summary>
    public void CloudGraph()
    {
        Debug.Log("进入云相册识别图");
        AndroidIosSDK.UnityCloudGraph();
    }

    /// <summary>
    /// 前置／后置相机切换
    /// </summary>
    public void SwitchCamera()
    {
        //前后摄像头切换代码
        Debug.Log("相机前后切换");

        // A true SwitchCameraMark means the front camera is active. Each press therefore
        // alternates between Front and Back, starting with Front.
        if (PublicField.SwitchCameraMark == true)
        {
            HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.Back);
            PublicField.SwitchCameraMark = false;

            Debug.Log("后置摄像头");
        }
        else
        {
            HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.Front);
            PublicField.SwitchCameraMark = true;

            Debug.Log("前置摄像头");
        }
    }
}
