/*
 * Handles cloud recognition results. At start it registers itself as the handler for cloud
 * recognition events. Each result is then checked against the mode flags the native side set in
 * PublicField. An accepted image gets a new GameObject, named after the image, which is bound to
 * the result's key.
 */
using System;
using hiscene;
using UnityEngine;
using UnityEngine.UI;

public class CloudRecoBehaiour : CloudRecognition, ICloudRecoEventHandler
{
    void Start()
	{
	    base.Start();
        RegisterCloudRecoEventHandler(this);
    }

    public override void OnCloudReco(RecoResult recoResult)
    {

        GameObject newGO = null;

        // In case mode, only the result whose key equals the chosen case code is accepted. In
        // cloud mode, any image whose name begins with "Cloud" is accepted, and that match is
        // ordinal and case-sensitive.
        if (PublicField.UnityCase == true && recoResult.KeyId == PublicField.CaseCode)
        {
            newGO = createGameObject(recoResult);
        }
        if (PublicField.UnityCloud == true && recoResult.ImgName.StartsWith("Cloud", StringComparison.Ordinal))
        {
            newGO = createGameObject(recoResult);
        }
        if (newGO != null)
        {
            bindingGameObject(newGO, recoResult.KeyId);
        }
    }

    public override GameObject createGameObject(RecoResult recoResult)
	{
        Debug.Log("createGameObject==" + recoResult.ImgName);

	    GameObject newGO = new GameObject();
        
        if (recoResult.keyType == KeyType.TY_IMAGE)
        {
            newGO.AddComponent<ImageTargetBehaviour>();
        }
        newGO.name = recoResult.ImgName;

        return newGO;
	}
	
	public void OnCloudStart()
	{
	}
	
	public void OnCloudComplete(hiscene.CloudReco.CloudRecoResult result)
	{
	}
}
