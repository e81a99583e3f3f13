/*
 * Responds to dynamic recognition by building a target object for the recognised image. The target
 * is sized from the image's pixel dimensions and placed under this object's parent. A cube is
 * added as its visible content before it is bound to the result's key.
 */
using hiscene;
using UnityEngine;
using UnityEngine.UI;

public class TartgetDynamicBehaviour : TartgetDynamic
{
    public override void OnDynamicReco(RecoResult recoResult)
    {
        GameObject newGO = new GameObject();
        if (recoResult.keyType == KeyType.TY_IMAGE)
        {
            newGO.AddComponent<ImageTargetBehaviour>();
        }

        Target target = newGO.GetComponent<Target>();
        if (!target)
        {
            Destroy(newGO);
            return;
        }


        // Pixel size is scaled by 0.01, so a 640 by 480 image gives a target of 6.4 by 4.8.
        target.PixelWidth = recoResult.Width *0.01f;
        target.PixelHeight = recoResult.Height*0.01f;

        newGO.transform.parent = this.transform.parent;

        newGO.SetActive(true);

        
        GameObject gObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
        gObject.transform.parent = newGO.transform;
        gObject.transform.localScale = new Vector3(1.0f, 1.0f, 5.4f);
        
        bindingGameObject(newGO, recoResult.KeyId);
    }
}
