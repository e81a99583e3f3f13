// The scene's jobs, each run through the example's scene and commands.
using System;
using System.IO;
using System.Text.RegularExpressions;
using hiscene;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in Unity: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance of this class for each test, so every test starts from a new Android
/// Host. Tests run one at a time because the engine's state is static.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Sent after the '+' in CallUnityCase commands and expected back unchanged in
    /// PublicField.CaseCode.
    /// </summary>
    const string Code = "760f0518d0559400248773834cef11c9";

    /// <summary>
    /// Run always uses the current value of this field, so reassigning it sends the following
    /// commands to the new host.
    /// </summary>
    Host host = new Host(RuntimePlatform.Android);

    // Runs the commands and returns what they printed.
    string Run(params string[] lines)
    {
        // Executes the lines in order and ignores each bool that Execute returns. The text from
        // all lines comes back as one string.
        return Capture(() => Array.ForEach(lines, line => host.Execute(line)));
    }

    static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        // The finally block puts the old writer back even when the action throws, so output after
        // the test does not go into the discarded StringWriter.
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static GameObject Ui(string path)
    {
        // The path is relative to the ARDogUI root, for example "Canvas/ScanPanel".
        return GameObject.Find("ARDogUI").transform.FindChild(path).gameObject;
    }

    static bool Shown(string panel)
    {
        // activeSelf is the object's own flag, so a panel can read as shown even if a parent is
        // inactive.
        return Ui("Canvas/" + panel).activeSelf;
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // Vectors are compared as printed text, so float error below the printed precision does
        // not fail. Expected values are written to that precision.
        Assert.Equal(expected.ToString(), actual.ToString());
    }

    [Fact]
    public void CaseRecognitionShowsOnlyTheScanPanelInCaseMode()
    {
        // ReturnNative pauses the engine first, so the following check that Paused is false shows
        // that CallUnityCase resumes it.
        Run("send ARDogUI ReturnNative");
        string shown = Run("send ARDogUI CallUnityCase XiaoQiu+" + Code, "show");

        Assert.False(HiAREngine.instance.Paused);
        // The leading space keeps "ResumeScanPanel shown" from matching.
        Assert.Matches(" ScanPanel shown.*\n", shown);
        Assert.Matches("LoadProgressPanel hidden", shown);
        Assert.Matches("CaseName shown .* text \"XiaoQiu\"", shown);
        Assert.Matches("CloudGraph shown .* interactable False", shown);
        Assert.Contains("UnityCase True, UnityCloud False, CaseName \"XiaoQiu\", CaseCode \"" + Code + "\"", shown);

        // The later command wins: cloudTest then caseTest leaves case mode and the name "XiaoQiu".
        Run("send ARDogUI cloudTest", "send ARDogUI caseTest");
        Assert.True(PublicField.UnityCase);
        Assert.Equal("XiaoQiu", StartAR.GetInstance.caseNameText.text);

        // Without a '+' there is no code to read, and the program goes on.
        Assert.Contains("IndexOutOfRangeException", Run("send ARDogUI CallUnityCase XiaoQiu"));
        // The failed call leaves CaseCode as the earlier call set it.
        Assert.Equal(Code, PublicField.CaseCode);
    }

    [Fact]
    public void CloudRecognitionEnablesTheCloudAlbum()
    {
        Run("send ARDogUI caseTest", "send ARDogUI cloudTest");

        Assert.True(PublicField.UnityCloud);
        Assert.False(PublicField.UnityCase);
        // In cloud mode, the case name label shows the cloud label in place of a case name.
        Assert.Equal("云识别", StartAR.GetInstance.caseNameText.text);
        Assert.True(StartAR.GetInstance.cloudGraph.interactable);
        Assert.True(Shown("ScanPanel"));
    }

    [Fact]
    public void CloudResultsAreTakenByTheModeAndDroppedWhilePaused()
    {
        // In case mode with code k1, only the result for k1 is taken. CloudCat under k2 is never
        // made.
        Run("send ARDogUI CallUnityCase Cat+k1", "cloud k2 CloudCat", "cloud k1 Cat");
        Assert.Null(GameObject.Find("CloudCat"));
        Assert.NotNull(GameObject.Find("Cat").GetComponent<ImageTargetBehaviour>());
        Assert.Equal("Cat", HiAREngine.instance.Bindings["k1"].name);

        // In cloud mode, only "CloudFox" is made. "cloudOwl" and "Owl" are dropped, so the name
        // test is case-sensitive.
        Run("send ARDogUI CallUnityCloud", "cloud k3 CloudFox", "cloud k4 cloudOwl", "cloud k5 Owl");
        Assert.Same(GameObject.Find("CloudFox"), HiAREngine.instance.Bindings["k3"]);
        Assert.Null(GameObject.Find("cloudOwl"));
        Assert.Null(GameObject.Find("Owl"));

        // ReturnNative pauses the engine, so a cloud result arriving after it is dropped.
        Run("send ARDogUI ReturnNative", "cloud k6 CloudBat");
        Assert.Null(GameObject.Find("CloudBat"));
    }

    [Fact]
    public void DynamicResultMakesASizedTargetUnlessPaused()
    {
        Run("send ARDogUI CallUnityCloud", "dynamic k3 640 480");

        GameObject made = HiAREngine.instance.Bindings["k3"];
        Assert.Equal("TargetManager", made.transform.parent.name);
        // Both pixel sizes are expected at one hundredth of the given size: 640 becomes 6.4 and
        // 480 becomes 4.8. The final argument is the number of decimal places compared.
        Assert.Equal(6.4f, made.GetComponent<Target>().PixelWidth, 4);
        Assert.Equal(4.8f, made.GetComponent<Target>().PixelHeight, 4);
        Assert.Equal("Cube", made.transform.GetChild(0).name);
        AssertNear(new Vector3(1, 1, 5.4f), made.transform.GetChild(0).localScale);

        // Ten seconds without a call end the scan, so the k7 result arrives while paused and is
        // never bound.
        Run("wait 10", "dynamic k7 10 10");
        Assert.False(HiAREngine.instance.Bindings.ContainsKey("k7"));
    }

    [Fact]
    public void ScanTimesOutAfterTenSecondsCountedFromTheLastCall()
    {
        // Timeline: the case call at 0 s, the cloud call at 9 s, then 9 more seconds. That is 18 s
        // in all but only 9 s since the last call, so the scan is still running.
        Run("send ARDogUI CallUnityCase XiaoQiu+" + Code, "wait 9", "send ARDogUI CallUnityCloud", "wait 9");
        Assert.True(Shown("ScanPanel"));
        Assert.False(HiAREngine.instance.Paused);

        // This wait reaches 10 s since the last call, which pauses the engine and swaps to the
        // resume panel.
        Run("wait 1");
        Assert.True(HiAREngine.instance.Paused);
        Assert.False(Shown("ScanPanel"));
        Assert.True(Shown("ResumeScanPanel"));
    }

    [Fact]
    public void ResumeScanRestartsTheScan()
    {
        Run("send ARDogUI CallUnityCloud", "wait 10", "send ARDogUI ResumeScan");
        Assert.False(HiAREngine.instance.Paused);
        Assert.True(Shown("ScanPanel"));
        Assert.False(Shown("ResumeScanPanel"));

        // ResumeScan starts a new 10 second countdown.
        Run("wait 10");
        Assert.True(Shown("ResumeScanPanel"));
    }

    [Fact]
    public void BackButtonAndKeyPauseAndReturnToTheApp()
    {
        Assert.Contains("native app: UnityToNative()", Run("send ARDogUI ReturnNative"));
        Assert.True(HiAREngine.instance.Paused);

        // Resuming first makes the escape key act on a running scan, so its pause is observable.
        Run("send ARDogUI ResumeScan");
        Assert.Contains("native app: UnityToNative()", Run("key escape"));
        Assert.True(HiAREngine.instance.Paused);
        // Nothing more reaches the app on the next frame, so one key press returns to the app only
        // once.
        Assert.DoesNotContain("native app", Run("wait 1"));

        // On a non-Android platform, ReturnNative only logs and makes no call to the native app.
        host = new Host(RuntimePlatform.LinuxPlayer);
        string output = Run("send ARDogUI ReturnNative");
        Assert.Contains("其他设备模式下", output);
        Assert.DoesNotContain("native app", output);
    }

    [Fact]
    public void TakePictureHidesTheCanvasForTheFrameAndSendsAJpeg()
    {
        bool hidden = false;
        string output = Capture(() =>
        {
            GameObject.Find("ARDogUI").SendMessage("TakePicture", null);
            // Read after SendMessage but before RunFrame, so this sees the canvas state during the
            // capture frame.
            hidden = !Ui("Canvas").activeSelf;
            SceneManager.RunFrame();
        });

        byte[] data = TakePictures.GetInstance.data;
        Assert.True(hidden);
        Assert.True(Ui("Canvas").activeSelf);
        // A JPEG starts with the SOI marker FF D8 and ends with the EOI marker FF D9.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, data[..2]);
        Assert.Equal(new byte[] { 0xFF, 0xD9 }, data[^2..]);
        Assert.Equal(720, StartAR.GetInstance.photoShow.texture.width);
        Assert.Equal(1280, StartAR.GetInstance.photoShow.texture.height);
        // The app gets exactly the bytes kept in data, as the byte count in the printed call
        // shows.
        Assert.Contains("native app: TakePicture(byte[" + data.Length + "])", output);

        // The next picture frees the one shown before it.
        Texture first = StartAR.GetInstance.photoShow.texture;
        Run("send ARDogUI TakePicture");
        // A destroyed Unity object converts to false, so the earlier texture must have been
        // destroyed.
        Assert.False(first);
        Assert.True(StartAR.GetInstance.photoShow.texture);
    }

    [Fact]
    public void ShareSendsOnlyAPictureTaken()
    {
        // Before any picture exists, sharing only logs a message.
        string output = Run("send ARDogUI pictureShare");
        Assert.Contains("没有图片数据", output);
        Assert.DoesNotContain("native app", output);

        Run("send ARDogUI TakePicture");
        string length = TakePictures.GetInstance.data.Length.ToString();
        Assert.Contains("native app: TakePicture(byte[" + length + "])", Run("send ARDogUI pictureShare"));
    }

    [Fact]
    public void CloudAlbumCallsTheApp()
    {
        Assert.Contains("native app: CloudGraph()", Run("send ARDogUI CloudGraph"));
    }

    [Fact]
    public void SwitchCameraAlternatesFrontAndBack()
    {
        // The flag is static and may carry over from earlier tests, so it is reset to make the
        // first switch go to Front.
        PublicField.SwitchCameraMark = false;
        Run("send ARDogUI SwitchCamera");
        Assert.Equal(HiAREngine.DeviceDirection.Front, HiAREngine.instance.Direction);
        Run("send ARDogUI SwitchCamera");
        Assert.Equal(HiAREngine.DeviceDirection.Back, HiAREngine.instance.Direction);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // Execute returns true while the program should go on and false once ARQuit ends it.
        Assert.True(host.Execute("show"));
        Assert.False(host.Execute("send ARDogUI ARQuit"));
    }

    [Fact]
    public void NetworkTipFollowsTheNetworkAndLogsOnce()
    {
        // The offline message must appear once over the whole second, not once per frame.
        string output = Run("net off", "wait 1");
        Assert.True(Shown("NetTipPanel"));
        Assert.Single(Regex.Matches(output, "网络不可以"));

        Run("net on");
        Assert.False(Shown("NetTipPanel"));
    }

    [Fact]
    public void DragMovesTheDogAlongItsOwnAxesForOneFrame()
    {
        Transform dog = GameObject.Find("Dog").transform;
        Run("drag 10 0", "wait 1");
        // A horizontal drag of 10 moves the dog 3 units along world z in this scene.
        AssertNear(new Vector3(0, 0, 3), dog.position);

        Run("drag 0 10");
        // A vertical drag of 10 moves it 3 units along negative world x.
        AssertNear(new Vector3(-3, 0, 3), dog.position);
    }

    [Fact]
    public void SpinnersTurnSixtyDegreesASecond()
    {
        Transform progress = Ui("Canvas/LoadProgressPanel/Progress").transform;
        Run("wait 1");
        // One second at 60 degrees a second gives −60 degrees, which eulerAngles reports as 300.
        AssertNear(new Vector3(0, 0, 300), progress.rotation.eulerAngles);
        AssertNear(new Vector3(0, 0, 0), progress.position);

        Transform forward = Ui("Canvas/ScanPanel/ScanMark/Forward").transform;
        Run("wait 1");
        // The scan panel is not yet set active here, and Forward is expected still at (1, 0, 0).
        AssertNear(new Vector3(1, 0, 0), forward.position);

        PublicMethod.GameObjectMark("Canvas/ScanPanel", true);
        Run("wait 1");
        // Forward at (1, 0, 0) turned 60 degrees clockwise gives (cos 60°, −sin 60°) = (0.5,
        // −0.866). Reversal's expected point matches (−1, 0, 0) turned 60 degrees the other way.
        AssertNear(new Vector3(0.5f, -0.866f, 0), forward.position);
        AssertNear(new Vector3(-0.5f, -0.866f, 0), Ui("Canvas/ScanPanel/ScanMark/Reversal").transform.position);
    }
}
