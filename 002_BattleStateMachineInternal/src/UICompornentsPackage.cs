/*
 * Bundles inspector-assigned UI references in typed arrays so other code can reach them by index.
 * Two helpers set every image skinner's value or enable or disable every collider at once.
 */
using UnityEngine;
using UnityEngine.Serialization;
public class UICompornentsPackage : MonoBehaviour {
  public GameObject[] gameObjects;
  public UIButton[] button;
  public UILabel[] text;
  public UI2DSprite[] image;
  public UITexture[] rawImage;
  public UIGaugeManager[] gauge;
  public HoldPressButton[] holdPressButton;
  public UISpriteSkinnerBase[] imageSkinner;
  public UIScreenPosition[] screenPosition;
  public UISkinnerToggle[] toggle;
  public UICompornentSkinner[] uiCompornentSkinner;
  public UITweener[] tween;
  public UITextReplacer[] uiTextReplacer;
  public UIGrid[] grid;
  public int[] integer;
  public Collider[] collider;
  public UITouchChecker[] touchChecker;
  public bool flag1;
  public bool flag2;

  /// <summary>
  /// Keeps values saved under the old name openDialog when the object is loaded.
  /// </summary>
  [FormerlySerializedAs("openDialog")]
    public UIOpenCloseDialog openCloseDialog;

  public void SetImageSkinnerValues (int value)
  {
    // The loop casts each element to UISpriteSkinner, so every entry must be that subtype or an
    // InvalidCastException is thrown.
    foreach (UISpriteSkinner item in imageSkinner)
    {
      item.value = value;
    }
  }

  public void SetColliderActive (bool active)
  {
    for (int i=0; i<collider.Length; ++i){
      collider[i].enabled = active;
    }
  }
    
}
