/*
 * Stand-in for the HiAR SDK. No camera here: the host says what was recognised, and the engine
 * hands a cloud result to the scene's CloudRecognition and a dynamic one to its TartgetDynamic,
 * or drops it while recognition is paused. Bindings of objects to keys are recorded and logged.
 */
using System.Collections.Generic;
using hiscene;
using UnityEngine;

public class HiAREngine : MonoBehaviour
{
    public enum DeviceDirection
    {
        Front,
        Back
    }

    // Which object each key is bound to.
    public readonly Dictionary<string, GameObject> Bindings = new Dictionary<string, GameObject>();

    public HiAREngine()
    {
        instance = this;
    }

    // The loaded scene's engine.
    public static HiAREngine instance { get; private set; }

    public bool Paused { get; private set; }

    public DeviceDirection Direction { get; private set; } = DeviceDirection.Back;

    public void PauseRecognition()
    {
        Paused = true;
        Debug.Log("HiAR: recognition paused");
    }

    public void ResumeRecognition()
    {
        Paused = false;
        Debug.Log("HiAR: recognition resumed");
    }

    public void ResetCameraDirection(DeviceDirection direction)
    {
        Direction = direction;
        Debug.Log("HiAR: camera " + direction);
    }

    public void RecogniseCloud(RecoResult result)
    {
        CloudRecognition recognition = (CloudRecognition)FindObjectOfType(typeof(CloudRecognition));
        if (!Paused && recognition)
        {
            recognition.Recognised(result);
        }
    }

    public void RecogniseDynamic(RecoResult result)
    {
        TartgetDynamic dynamic = (TartgetDynamic)FindObjectOfType(typeof(TartgetDynamic));
        if (!Paused && dynamic)
        {
            dynamic.OnDynamicReco(result);
        }
    }

    internal void Bind(GameObject target, string keyId)
    {
        Bindings[keyId] = target;
        Debug.Log("HiAR: " + target.name + " bound to " + keyId);
    }
}

public class HiARCamera : MonoBehaviour
{
}

namespace HiAR
{
    // The scripts open this namespace but use none of its types; one type makes it visible.
    internal class Namespace
    {
    }
}

namespace hiscene
{
    public enum KeyType
    {
        TY_IMAGE
    }

    public class RecoResult
    {
        public string KeyId;
        public string ImgName;
        public KeyType keyType;
        public int Width;
        public int Height;
    }

    public class CloudReco
    {
        public class CloudRecoResult
        {
        }
    }

    public interface ICloudRecoEventHandler
    {
        void OnCloudStart();

        void OnCloudComplete(CloudReco.CloudRecoResult result);
    }

    public class TargetManager : MonoBehaviour
    {
    }

    public class Target : MonoBehaviour
    {
        public float PixelWidth;
        public float PixelHeight;
    }

    public class ImageTargetBehaviour : Target
    {
    }

    public class CloudRecognition : MonoBehaviour
    {
        readonly List<ICloudRecoEventHandler> handlers = new List<ICloudRecoEventHandler>();
        bool running;

        // Cloud recognition runs from here on.
        public void Start()
        {
            running = true;
        }

        public void RegisterCloudRecoEventHandler(ICloudRecoEventHandler handler)
        {
            handlers.Add(handler);
        }

        public virtual void OnCloudReco(RecoResult recoResult)
        {
            bindingGameObject(createGameObject(recoResult), recoResult.KeyId);
        }

        public virtual GameObject createGameObject(RecoResult recoResult)
        {
            return new GameObject(recoResult.ImgName);
        }

        public void bindingGameObject(GameObject target, string keyId)
        {
            HiAREngine.instance.Bind(target, keyId);
        }

        internal void Recognised(RecoResult result)
        {
            if (running)
            {
                handlers.ForEach(h => h.OnCloudStart());
                OnCloudReco(result);
                handlers.ForEach(h => h.OnCloudComplete(new CloudReco.CloudRecoResult()));
            }
        }
    }

    public class TartgetDynamic : MonoBehaviour
    {
        public virtual void OnDynamicReco(RecoResult recoResult)
        {
        }

        public void bindingGameObject(GameObject target, string keyId)
        {
            HiAREngine.instance.Bind(target, keyId);
        }
    }
}
