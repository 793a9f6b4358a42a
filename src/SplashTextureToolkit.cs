/*
 * Loads one splash image from Resources and describes it to the toolkit as a single sprite that
 * covers the whole texture, untrimmed and unrotated.
 */
using System.Collections.Generic;
using UnityEngine;


public class SplashTextureToolkit : UIToolkit
{
    public SplashTextureToolkit()
    {
    }


    public override void loadTextureAndPrepareForUse()
    {
        // The name is fixed, so the load path is always "Splash/Default@2x".
        texturePackerConfigName = "Default@2x";
        Texture texture = (Texture)Resources.Load(
                 "Splash/" + texturePackerConfigName,
                 typeof(Texture));
        if (texture == null)
        {
            Debug.Log("UI texture is being autoloaded and it doesn't exist.  Cannot find texturePackerConfigName: " + texturePackerConfigName);
        }
        material.mainTexture = texture;
        textureSize = new Vector2(texture.width,
                                               texture.height);
        Dictionary<string, UITextureInfo> splashDetails = new Dictionary<string, UITextureInfo>();
        UITextureInfo splashInfo = default(UITextureInfo);
        // Frame, source rect and source size all equal the full texture; a 1024x768 image gives a
        // frame of (0,0,1024,768).
        splashInfo.frame = new Rect(0f, 0f, texture.width, texture.height);
        splashInfo.uvRect = new UIUVRect(0, 0, texture.width, texture.height, textureSize);
        splashInfo.spriteSourceSize = new Rect(0f, 0f, texture.width, texture.height);
        splashInfo.sourceSize = new Vector2(texture.width, texture.height);
        splashInfo.trimmed = false;
        splashInfo.rotated = false;
        // "Splash" is the only key in the details dictionary.
        splashDetails.Add("Splash", splashInfo);
        textureDetails = splashDetails;
        Resources.UnloadUnusedAssets();
    }


}
