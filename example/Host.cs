/*
 * The start. Does Unity's part for the ARDogUI scene: lays it out in code, runs frames at 30 a
 * second and carries out the commands of README.md, read from standard input until its end or
 * ARQuit. The first argument names the platform (Android when none is given).
 */
using System;
using System.Globalization;
using hiscene;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Sets the stubs' static Application, Time and Screen state before loading, so the layout and
    /// every later frame see a 720x1280 screen, a reachable network, no pending quit and the chosen
    /// platform.
    /// </summary>
    public Host(RuntimePlatform platform)
    {
        Application.platform = platform;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.quitRequested = false;
        // Frame time that RunFrame adds to Time.time and that wait divides by: wait 1 gives
        // Round(1 / (1/30)) = 30 frames.
        Time.deltaTime = 1f / 30;
        Screen.width = 720;
        Screen.height = 1280;
        // Destroys any earlier scene's objects, then calls Layout; no script's Start runs here,
        // only in the first RunFrame.
        SceneManager.LoadScene(Layout);
    }

    public static void Main(string[] args)
    {
        // An unknown platform name throws out of Main before any command is read; the match is
        // case-sensitive.
        Host host = new Host(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android);
        string line;
        // Ends at end of input, or after the first frame in which Application.Quit was called.
        while ((line = Console.ReadLine()) != null && host.Execute(line))
        {
        }
    }

    // Runs one command and then one frame; false once the program should end.
    public bool Execute(string line)
    {
        // At most four words, so send's fourth word keeps its spaces: "send A B hello world" gives
        // send, A, B and "hello world".
        string[] words = line.Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            // A blank line runs no frame.
            return true;
        }
        // A missing word (index out of range), a bad number or enum name, an unknown object or a
        // message with no receiver is only logged, and the frame below still runs.
        try
        {
            switch (words[0])
            {
                case "send":
                    // Find skips objects that are inactive themselves or under an inactive parent,
                    // so a hidden panel cannot be sent to.
                    GameObject target = GameObject.Find(words[1]) ?? throw new ArgumentException("no active object " + words[1]);
                    // With no fourth word the method gets null; the stub's SendMessage throws when
                    // no script on the object has that method.
                    target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "cloud":
                    // The engine drops this while recognition is paused or when no live
                    // CloudRecognition is in the scene.
                    HiAREngine.instance.RecogniseCloud(new RecoResult { KeyId = words[1], ImgName = words[2], keyType = KeyType.TY_IMAGE });
                    break;
                case "dynamic":
                    HiAREngine.instance.RecogniseDynamic(new RecoResult
                    {
                        KeyId = words[1], keyType = KeyType.TY_IMAGE, Width = int.Parse(words[2]), Height = int.Parse(words[3])
                    });
                    break;
                case "key":
                    // Case-insensitive, so "escape" works; the press holds only for the frame run
                    // at the end of this call, since EndFrame clears it.
                    Input.PressKey(Enum.Parse<KeyCode>(words[1], true));
                    break;
                case "drag":
                    // Like a key, this touch is gone after the next frame.
                    Input.AddTouch(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(words[1]), Number(words[2])) });
                    break;
                case "net":
                    // Any word but off makes the network reachable again.
                    Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable
                        : NetworkReachability.ReachableViaLocalAreaNetwork;
                    break;
                case "wait":
                    // The bound is recomputed each pass; wait 0.5 runs 15 frames, and the loop
                    // does not stop early when quit is requested.
                    for (int frame = 0; frame < Math.Round(Number(words[1]) / Time.deltaTime); frame++)
                    {
                        SceneManager.RunFrame();
                    }
                    // Returns without the extra frame other commands run.
                    return !Application.quitRequested;
                case "show":
                    Show();
                    // Runs no frame, so the printout shows the state left by the command before.
                    return true;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception exception)
        {
            Debug.LogException(exception);
        }
        SceneManager.RunFrame();
        return !Application.quitRequested;
    }

    static float Number(string text)
    {
        // Invariant culture: a dot is the decimal sign on any machine.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        // Roots are parentless objects in creation order, including any that scripts made.
        foreach (GameObject root in SceneManager.GetRootGameObjects())
        {
            Show(root.transform, "");
        }
        Console.WriteLine("PublicField UnityCase " + PublicField.UnityCase + ", UnityCloud " + PublicField.UnityCloud
            + ", CaseName \"" + PublicField.CaseName + "\", CaseCode \"" + PublicField.CaseCode + "\"");
    }

    /// <summary>
    /// Prints depth-first, each child two spaces deeper; "hidden" reflects only the object's own
    /// flag, so a child of a hidden panel can still read "shown".
    /// </summary>
    static void Show(Transform transform, string indent)
    {
        GameObject shown = transform.gameObject;
        Text text = shown.GetComponent<Text>();
        Button button = shown.GetComponent<Button>();
        RawImage photo = shown.GetComponent<RawImage>();
        Target target = shown.GetComponent<Target>();
        // A missing component is null and tests false, so only the parts an object has are
        // printed; positions are the stub's world positions.
        Console.WriteLine(indent + shown.name + (shown.activeSelf ? " shown" : " hidden") + " position " + transform.position
            + " rotation " + transform.rotation.eulerAngles + " scale " + transform.localScale
            + (text ? " text \"" + text.text + "\"" : "")
            + (button ? " interactable " + button.interactable : "")
            + (photo ? " texture " + (photo.texture ? photo.texture.width + "x" + photo.texture.height : "none") : "")
            + (target ? string.Format(CultureInfo.InvariantCulture, " target {0:F2}x{1:F2}", target.PixelWidth, target.PixelHeight) : ""));
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent + "  ");
        }
    }

    // The ARDogUI scene; StartAR's fields point at its objects, and TakePictures.data starts
    // empty, as Unity's serializer leaves a public array.
    static void Layout()
    {
        GameObject ui = Make("ARDogUI", null, true);
        ui.AddComponent<AndroidIosInterface>();
        StartAR start = ui.AddComponent<StartAR>();
        ui.AddComponent<SetButton>();
        ui.AddComponent<TakePictures>().data = new byte[0];
        ui.AddComponent<GameObjectMark>();

        GameObject canvas = Make("Canvas", ui, true);
        GameObject loading = Make("LoadProgressPanel", canvas, true);
        GameObject progress = Make("Progress", loading, true);
        start.loadProgressImage = progress.AddComponent<Image>();
        progress.AddComponent<LoadProgressRotate>();
        start.loadProgressText = Make("ProgressText", loading, true).AddComponent<Text>();

        GameObject scan = Make("ScanPanel", canvas, false);
        start.caseNameText = Make("CaseName", scan, true).AddComponent<Text>();
        start.cloudGraph = Make("CloudGraph", scan, true).AddComponent<Button>();
        GameObject mark = Make("ScanMark", scan, true);
        MyRotateAround rotate = mark.AddComponent<MyRotateAround>();
        rotate.forwardRotate = Make("Forward", mark, true);
        // World positions, one unit either side of ScanMark at the origin.
        rotate.forwardRotate.transform.position = new Vector3(1, 0, 0);
        rotate.reversalRotate = Make("Reversal", mark, true);
        rotate.reversalRotate.transform.position = new Vector3(-1, 0, 0);

        Make("ResumeScanPanel", canvas, false);
        Make("QuitPanel", canvas, false);
        Make("NetTipPanel", canvas, false);
        start.photoShow = Make("PhotoShow", canvas, true).AddComponent<RawImage>();

        GameObject hiar = Make("HiAR", null, true);
        hiar.AddComponent<HiAREngineBehaviour>();
        Make("Camera", hiar, true).AddComponent<HiARCameraBehaviour>();
        GameObject targets = Make("TargetManager", hiar, true);
        targets.AddComponent<TargetManagerBehaviour>();
        Make("CloudRecognition", targets, true).AddComponent<CloudRecoBehaiour>();
        Make("TargetDynamic", targets, true).AddComponent<TartgetDynamicBehaviour>();

        GameObject model = Make("Model", null, true);
        model.AddComponent<GameObjectControl>();
        model.AddComponent<VideoPlayerMonoBehaviour>();
        Make("Dog", model, true).AddComponent<HiARObjectMonoBehaviour>();
    }

    static GameObject Make(string name, GameObject parent, bool active)
    {
        GameObject made = new GameObject(name);
        // A null parent leaves the object as a root.
        made.transform.parent = parent ? parent.transform : null;
        // An inactive object also takes its children out of Find, Start and Update.
        made.SetActive(active);
        return made;
    }
}
