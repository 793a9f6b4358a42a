/*
 * Maps texture names to four-corner UV arrays within a UIToolkit texture map, using the full-tiles
 * toolkit when no toolkit is given. Two toolkit components are found in the scene by GameObject
 * name and cached after the first successful lookup. The vertex colour material is loaded from
 * Resources on first request and cached the same way.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureManager {
  /// <summary>
  /// Shared all-zero UV array returned whenever the name is null, so every such caller receives
  /// this same instance.
  /// </summary>
  public static Vector2[] blankUV = new Vector2[] { new Vector2(0,0),
                                                    new Vector2(0,0),
                                                    new Vector2(0,0),
                                                    new Vector2(0,0) };

  static Dictionary<string, UITextureInfo> textures = null;
  static Material vertexColourMaterial = null;

  // Load varied texture toolkits
  private static UIToolkit _toggleUpToolkit = null;
  public static UIToolkit toggleUpToolkit {
    get {
      // A failed find leaves the field null, so the scene search runs again on every access until
      // a matching object exists.
      if(_toggleUpToolkit == null) {
        GameObject o = GameObject.Find("UIToolkit-ToggleUp");
        if( o ) {
          _toggleUpToolkit = o.GetComponent<UIToolkit>();
        }
      }

      return _toggleUpToolkit;
    }
  }
  private static UIToolkit _fullTilesToolkit = null;
  public static UIToolkit fullTilesToolkit {
    get {
      if(_fullTilesToolkit == null) {
        GameObject o = GameObject.Find("UIToolkit-FullTiles");
        if( o ) {
          _fullTilesToolkit = o.GetComponent<UIToolkit>();
        }
      }

      return _fullTilesToolkit;
    }
  }

  public static Vector2[] getUVForTexture(string name) {
    return getUVForTexture(null, name);
  }
  
  // Returns the UV coordinates indiciating where a texture with a given name is located within a UIToolkit's texture map
  public static Vector2[] getUVForTexture(UIToolkit toolkit, string name) {
    Vector2[] uv;

    if(name != null) {
      var tk = toolkit;
      if(tk == null) {
        tk = fullTilesToolkit;
      }

      var uvRect = tk.textureInfoForFilename(name).uvRect;

      // Corners go lower-left, upper-left, upper-right, lower-right; e.g. lowerLeftUV (0.25,0.5)
      // with uvDimensions (0.25,0.25) gives (0.25,0.5), (0.25,0.75), (0.5,0.75), (0.5,0.5).
      uv = new Vector2[] { uvRect.lowerLeftUV,
                                               uvRect.lowerLeftUV + new Vector2(0, uvRect.uvDimensions.y),
                                               uvRect.lowerLeftUV + uvRect.uvDimensions,
                                               uvRect.lowerLeftUV + new Vector2(uvRect.uvDimensions.x, 0)};
    }
    else {
      if(name != null && name.Length > 0) {
        Debug.Log("No texture found with name: " + name + ". Defaulting to blank uv map.");
      }

      uv = blankUV;
    }

    return uv;
  }

  public static Material GetVertexColourMaterial() {
    // A null result from a failed load leaves the cache empty, so the load is tried again on the
    // next call.
    if(!vertexColourMaterial) {
      vertexColourMaterial = Resources.Load("VertexColourMaterial", typeof(Material)) as Material;
    }

    return vertexColourMaterial;
  }
}
