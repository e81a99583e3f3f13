/*
 * Receives calls from the native app to start either case recognition or cloud recognition. Both
 * entry points first reset the scanning screen and resume recognition. They then set the
 * PublicField mode flags that CloudRecoBehaiour checks and update the mode label. The cloud album
 * button is enabled only in cloud mode, and the instance is found lazily in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndroidIosInterface : MonoBehaviour
{
    private static AndroidIosInterface _instance;
    public static AndroidIosInterface GetInstance
    {
        get {

            // Unity's bool conversion treats a destroyed object as false, so a stale reference is
            // also looked up again.
            if (_instance == false)
            {
                _instance = (AndroidIosInterface)FindObjectOfType(typeof(AndroidIosInterface));
            }
            return _instance;
        }
    }

    /// <summary>
    /// 原生调用unity案例识别
    /// </summary>
    /// <param name="caseNameCode">案例名称+案例Code</param>
    public void CallUnityCase(string caseNameCode)
    {
        InstanceCaseCloud();

        Debug.Log("原生调用unity案例识别");

        //案例
        PublicField.UnityCase = true;

        //云
        PublicField.UnityCloud = false;
        // Expects the name and code joined by '+', as in "Name+Code". Text without a '+' leaves
        // nameCode with one element, and reading index 1 then throws.
        string[] nameCode = caseNameCode.Split('+');
        PublicField.CaseName = nameCode[0];
        PublicField.CaseCode = nameCode[1];

        //扫描界面案例云关闭
        StartAR.GetInstance.caseNameText.text = PublicField.CaseName;
        StartAR.GetInstance.cloudGraph.interactable = false;
    }

    /// <summary>
    /// 原生调用unity云识别
    /// </summary>
    public void CallUnityCloud()
    {
        InstanceCaseCloud();

        Debug.Log("原生调用unity云识别");

        //云
        PublicField.CaseName = "云识别";
        PublicField.UnityCloud = true;

        //案例
        PublicField.UnityCase = false;
       
        StartAR.GetInstance.caseNameText.text = PublicField.CaseName;
        StartAR.GetInstance.cloudGraph.interactable = true;
    }

    /// <summary>
    /// 重置扫描界面并重新开始识别
    /// </summary>
    private void InstanceCaseCloud() 
    { 
        StartAR.GetInstance.EndWait();

        HiAREngine.instance.ResumeRecognition();

        // Every panel is switched off before ScanPanel is switched on, so whichever panel was
        // showing ends hidden and only the scan panel remains.
        PublicMethod.GameObjectMark("Canvas/ResumeScanPanel", false);
        PublicMethod.GameObjectMark("Canvas/ScanPanel", false);
        PublicMethod.GameObjectMark("Canvas/QuitPanel", false);
        PublicMethod.GameObjectMark("Canvas/LoadProgressPanel", false);
        PublicMethod.GameObjectMark("Canvas/ScanPanel", true);

        StartAR.GetInstance.StartWait();  
    }
}
