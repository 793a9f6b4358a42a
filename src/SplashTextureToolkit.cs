using System.Collections.Generic;
using UnityEngine;


public class SplashTextureToolkit : UIToolkit
{
    public SplashTextureToolkit()
    {
    }


    /// <summary>
    /// Replaces any atlas setup with one sprite that covers the whole splash image, stored under
    /// the key "Splash".
    /// </summary>
    public override void loadTextureAndPrepareForUse()
    {
        texturePackerConfigName = "Default@2x";
        Texture texture = (Texture)Resources.Load(
                 "Splash/" + texturePackerConfigName,
                 typeof(Texture));
        // A missing resource is only logged. Execution continues, so reading width on the next
        // lines will throw.
        if (texture == null)
        {
            Debug.Log("UI texture is being autoloaded and it doesn't exist.  Cannot find texturePackerConfigName: " + texturePackerConfigName);
        }
        material.mainTexture = texture;
        Texture texture2 = material.mainTexture;
        textureSize = new Vector2((float)texture2.width,
                                               (float)texture2.height);
        Dictionary<string, UITextureInfo> item = new Dictionary<string, UITextureInfo>();
        UITextureInfo uITextureInfo = default(UITextureInfo);
        uITextureInfo.frame = new Rect(0f, 0f, (float)texture2.width, (float)texture2.height);
        // The UV rect spans from 0,0 to the full texture size, so the sprite maps the whole
        // texture.
        uITextureInfo.uvRect = new UIUVRect(0, 0, texture2.width, texture2.height, textureSize);
        uITextureInfo.spriteSourceSize = new Rect(0f, 0f, (float)texture2.width, (float)texture2.height);
        uITextureInfo.sourceSize = new Vector2((float)texture2.width, (float)texture2.height);
        uITextureInfo.trimmed = false;
        uITextureInfo.rotated = false;
        item.Add("Splash", uITextureInfo);
        textureDetails = item;
        // Runs after the texture is assigned to the material, so the splash stays referenced and
        // is not unloaded.
        Resources.UnloadUnusedAssets();
    }


}
