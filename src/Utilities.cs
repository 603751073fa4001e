/*
 * Static helpers for a Unity game. RandomRate is a weighted picker: percentages fill a 100-slot
 * table with numbers or actions, and a draw returns one slot at random. Other helpers roll against
 * float rates, toggle, scale, reparent and layer GameObjects, compare floats and vectors with
 * tolerances, start DOTween fades, set TextMeshPro and legacy Text, and size RectTransforms.
 * LoadImg and LoadSprite depend on ClearSprite. The caller keeps lastId and lastRefId between
 * calls, so the previous sprite's reference is released before the next load starts.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;

public static class Utilities
{
 /// <summary>
 /// Each instance works in one mode, chosen in the constructor. Adds and draws for the other mode
 /// throw ArgumentException. Each add writes its value into a run of the slot table, so a value's
 /// chance is the number of slots it holds out of RANDOM_RANGE.
 /// </summary>
 public class RandomRate
 {
  public enum RandomType
  {
   Action,
   Number
  }

  public const int RANDOM_RANGE = 100;

  long[] _numbers = new long[RANDOM_RANGE];
  Action[] _actions = new Action[RANDOM_RANGE];

  public RandomRate(RandomType randomType)
  {
   _randomType = randomType;
   _smartCounter = 0;
  }

  RandomType _randomType;

  /// <summary>
  /// This is the slot where the next add starts writing. After any draw it is RANDOM_RANGE - 1, so
  /// any later add is skipped with a warning.
  /// </summary>
  int _smartCounter;

  /// <summary>
  /// The generator is static and shared by every instance.
  /// </summary>
  static readonly System.Random _random = new System.Random();

  public void AddNumber(long number, int percent)
  {
   if (_randomType != RandomType.Number)
   {
    throw new ArgumentException("Can not add random by multi type, Please Add" + _randomType + "() instead");
   }

   if (percent > RANDOM_RANGE)
   {
    throw new ArgumentException("'percent' can not more than " + RANDOM_RANGE);
   }

   if (_smartCounter >= RANDOM_RANGE - 1)
   {
    Debug.LogWarning("This number:'" + number + "' will be skip in random because percent in queue out of " +
                     RANDOM_RANGE);
    return;
   }

   // An add fills percent + 1 slots, and the next add overwrites the last one. Example:
   // AddNumber(5, 30) fills slots 0..30 and leaves the counter at 30. AddNumber(7, 20) then fills
   // 30..50, so 5 keeps exactly 30 slots.
   var newRange = percent + (_smartCounter + 1);
   // Example: adding 30 then 70 gives a newRange of 101. The warning reports 1, the fill stops at
   // slot 99, and the second value gets 70 slots.
   if (newRange > RANDOM_RANGE)
   {
    var diff = newRange - RANDOM_RANGE;
    Debug.LogWarning("This number:'" + number + "' has descrease by " + diff + " percent because total percent out of " +
                     RANDOM_RANGE);
    newRange = RANDOM_RANGE;
   }

   for (int i = _smartCounter; i < newRange; i++)
   {
    _numbers[i] = number;
   }

   _smartCounter = newRange - 1;
  }

  public void AddAction(Action action, int percent)
  {
   if (_randomType != RandomType.Action)
   {
    throw new ArgumentException("Can not add random by multi type, Please Add" + _randomType + "() instead");
   }

   if (percent > RANDOM_RANGE)
   {
    throw new ArgumentException("'percent' can not more than " + RANDOM_RANGE);
   }

   if (_smartCounter >= RANDOM_RANGE - 1)
   {
    Debug.LogWarning("This action:'" + action.Method + "' will be skip in random because percent in queue out of " +
                     RANDOM_RANGE);
    return;
   }

   var newRange = percent + (_smartCounter + 1);
   if (newRange > RANDOM_RANGE)
   {
    var diff = newRange - RANDOM_RANGE;
    Debug.LogWarning("This action:'" + action.Method + "' has descrease by " + diff + " percent because total percent out of " +
                     RANDOM_RANGE);
    newRange = RANDOM_RANGE;
   }


   for (int i = _smartCounter; i < newRange; i++)
   {
    _actions[i] = action;
   }

   _smartCounter = newRange - 1;
  }

  public long GetRandomNumber()
  {
   if (_randomType != RandomType.Number)
   {
    throw new ArgumentException("Can not progress, Please call GetRandom" + _randomType + "() instead");
   }

   // Slots no add has claimed are filled with -1, so that is the result when the roll misses every
   // entry. Example: with only 30 percent added, slots 30..99 return -1.
   if (_smartCounter < RANDOM_RANGE - 1)
   {
    for (int i = _smartCounter; i < RANDOM_RANGE; i++)
    {
     _numbers[i] = -1;
    }

    _smartCounter = RANDOM_RANGE - 1;
   }

   var random = _random;
   var index = random.Next(0, RANDOM_RANGE);
   return _numbers[index];
  }

  public Action GetRandomAction()
  {
   if (_randomType != RandomType.Action)
   {
    throw new ArgumentException("Can not progress, Please call GetRandom" + _randomType + "() instead");
   }

   // Unclaimed slots are set to null here, so callers must check the returned action before
   // invoking it.
   if (_smartCounter < RANDOM_RANGE - 1)
   {
    for (int i = _smartCounter; i < RANDOM_RANGE; i++)
    {
     _actions[i] = null;
    }

    _smartCounter = RANDOM_RANGE - 1;
   }

   var random = _random;
   var index = random.Next(0, RANDOM_RANGE);
   return _actions[index];
  }
 }

 /// <summary>
 /// The roll is in 0..100 inclusive and is compared against running sums of the rates. Example: for
 /// rates 20 and 30, a roll of 35 passes the first sum of 20 and is within the second sum of 50, so
 /// the result is 1. The result is -1 when the roll exceeds the total, which includes an empty
 /// rates array.
 /// </summary>
 public static int Random(params float[] rates)
 {
  var rateNum = UnityEngine.Random.Range(0, 100f);
  float totalRate = 0f;
  for (int i = 0; i < rates.Length; ++i)
  {
   totalRate += rates[i];
   if (rateNum <= totalRate)
    return i;
  }

  return -1;
 }

//set layer include all child of gameobject and itself
 public static void SetLayerOnAll(GameObject obj, int layer)
 {
  foreach (Transform t in obj.GetComponentsInChildren<Transform>(true))
  {
   t.gameObject.layer = layer;
  }
 }

 /// <summary>
 /// The state is only changed when it differs. The result is isActive even when go is null, so
 /// callers can use it inline.
 /// </summary>
 public static bool SetActive(GameObject go, bool isActive)
 {
  if (go != null)
  {
   if (go.activeSelf != isActive)
   {
    go.SetActive(isActive);
   }
  }

  return isActive;
 }

 /// <summary>
 /// The object is always set active and hidden by scaling it to zero instead, so its components
 /// stay enabled while it is invisible.
 /// </summary>
 public static bool SetActiveScale(this GameObject go, bool isActive)
 {
  if (go != null)
  {
   SetActive(go,true);
   float newScale = isActive ? 1f : 0f;
   float newYScale = isActive ? 1f : 0f;
   float newZScale = isActive ? 1f : 0f;
   go.transform.localScale = new Vector3(newScale, newYScale, newZScale);
  }

  return isActive;
 }

 /// <summary>
 /// Hiding sets alpha to 0 and also stops input and raycast blocking, so the hidden group cannot
 /// catch clicks.
 /// </summary>
 public static bool SetActiveCanvasGroup(this CanvasGroup canvasGroup, bool isActive)
 {
  if (canvasGroup != null)
  {
   canvasGroup.interactable = isActive;
   canvasGroup.blocksRaycasts = isActive;
   canvasGroup.alpha = isActive ? 1 : 0;
  }

  return isActive;
 }

 public static void SwapVector(ref Vector3 a, ref Vector3 b)
 {
  Vector3 temp = a;
  a = b;
  b = temp;
 }

 public static void SetPosition(GameObject go, Vector3 pos, bool isLocal = true)
 {
  if (go != null && go.transform != null)
  {
   if (isLocal)
   {
    go.transform.localPosition = pos;
   }
   else
   {
    go.transform.position = pos;
   }
  }
 }

 public static void SetParent(GameObject go, Transform parent)
 {
  if (go != null && parent != null)
  {
   // The object is only reparented when the parent actually differs. Transform.SetParent with one
   // argument keeps the world position.
   if (go.transform.parent == null || !go.transform.parent.Equals(parent))
   {
    go.transform.SetParent(parent);
   }
  }
 }


 public static bool Vector3Equal(Vector3 a, Vector3 b)
 {
  // A squared distance under 0.0001 means the points are closer than 0.01.
  return Vector3.SqrMagnitude(a - b) < 0.0001f;
 }

 public static bool Vector2Equal(this Vector2 a, Vector2 b)
 {
  return Vector2.SqrMagnitude(a - b) < 0.0001f;
 }

 // The smallest positive normal float.
 public const float FLOAT_MIN_NORMAL = 1.17549435E-38f;

 /// <summary>
 /// The two branches test different things. Near zero, or when one value is zero, the absolute
 /// difference is compared against epsilon scaled by FLOAT_MIN_NORMAL. Otherwise the difference is
 /// taken relative to the sum of magnitudes: for 1 and 1.0001 that gives about 0.00005. With the
 /// default float.Epsilon, both tolerances are extremely small.
 /// </summary>
 public static bool FloatEqual(float a, float b, float epsilon = float.Epsilon)
 {
  var absA = Math.Abs(a);
  var absB = Math.Abs(b);
  var diff = Math.Abs(a - b);

  if (a == b)
  {
   // shortcut, handles infinities
   return true;
  }

  else if (a == 0 || b == 0 || diff < FLOAT_MIN_NORMAL)
  {
   // a or b is zero or both are extremely close to it
   // relative error is less meaningful here
   return diff < epsilon * FLOAT_MIN_NORMAL;
  }
  else
  { // use relative error
   return diff / (absA + absB) < epsilon;
  }
 }

 /// <summary>
 /// This rounds half up on the fraction left after truncating toward zero. 2.5 gives 3 and 2.4
 /// gives 2. For -2.7, a is -2 and b is -0.7, so the result is -2.
 /// </summary>
 public static int Round(float value)
 {
  //value = v 
  //v = a + b;

  //if b > 0.5 or b equal 0.5
  //=> return a + 1
  //else return a

  float a = (float) Math.Truncate(value);
  float b = value - a;

  if (FloatEqual(b, 0.5f) || b > 0.5f)
  {
   return (int) (a + 1);
  }

  return (int) a;
 }

 /// <summary>
 /// Each material's main texture on the object's MeshRenderer is unloaded through
 /// Resources.UnloadAsset.
 /// </summary>
 public static void ClearSkeletonTexture(GameObject go)
 {
  if (go == null)
   return;
  //unload skeleton texture when destory avatar
  for (int i = 0; i < go.GetComponent<MeshRenderer>().materials.Length; i++)
  {
   Texture texture = go.GetComponent<MeshRenderer>().materials[i].mainTexture;
   Resources.UnloadAsset(texture);
  }
 }

 #region Fade Image And Fade Sprite

 public static Tweener OnFadeSprite(SpriteRenderer sprite, float from, float to, float duration, TweenCallback callback = null)
 {
  // Only alpha is multiplied, so the start alpha is from times the current alpha. It equals from
  // only when the sprite was fully opaque. The returned tweener lets callers chain or kill the
  // fade.
  sprite.color *= new Color(1, 1, 1, from);
  return sprite.DOFade(to, duration).OnComplete(callback);
 }

 public static Tweener OnFadeImage(this Image img, float from, float to, float duration, TweenCallback callback = null)
 {
  img.color *= new Color(1, 1, 1, from);
  return img.DOFade(to, duration).OnComplete(callback);
 }

 #endregion

 /// <summary>
 /// Each sort type maps to a localization key. Unlisted values fall back to the attribute label.
 /// </summary>
 public static string HeroSortTypeString(HeroSortType t)
 {
  switch (t)
  {
   case HeroSortType.Attribute:
    return Localize.Get("ATTRIBUTE_TEXT");
   case HeroSortType.Attack:
    return Localize.Get("ATK_SORTHERO_TEXT");
   case HeroSortType.Defence:
    return Localize.Get("DEF_SORTHERO_TEXT");
   case HeroSortType.HP:
    return Localize.Get("HP_TEXT");
   case HeroSortType.Speed:
    return Localize.Get("SPD_TEXT");
   case HeroSortType.Rarity:
    return Localize.Get("RARITY_TEXT");
   case HeroSortType.Level:
    return Localize.Get("LEVEL_TEXT");
   case HeroSortType.ReceivedDate:
    return Localize.Get("RECEIVED_TEXT");
   default:
    return Localize.Get("ATTRIBUTE_TEXT");
  }
 }

 public static void ClearListViewModel<T>(this ModelCollection<T> ls)
 {
  // The head is released to VMFactory before it is removed, so each view model is released once.
  // Items that are not a ViewModel reach ReleaseModel as null.
  while (ls.Count > 0)
  {
   var vm = ls[0];
   BaseSingleton<VMFactory>.Instance.ReleaseModel(vm as ViewModel);
   ls.RemoveAt(0);
  }
  ls.Clear();
 }
 
 public static void Dispose(IDisposable disposable)
 {
  if (disposable != null)
  {
   disposable.Dispose();
   disposable = null;
  }
 }

 public static void SetText(TextMeshProUGUI txt, object[] arg, string format)
 {
  if (txt != null)
  {
   txt.text = string.Format(format, arg);
  }
 }

 /// <summary>
 /// A null content leaves the existing text unchanged.
 /// </summary>
 public static void SetText(this TextMeshProUGUI txt, object content, string format = "{0}")
 {
  if (txt != null)
  {
   if (content != null)
   {
    txt.text = string.Format(format, content);
   }
  }
 }
 

 /// <summary>
 /// The two-character sequence backslash-n in the content becomes a real line break before
 /// formatting. This lets stored strings carry escaped newlines. Null content leaves the text
 /// unchanged.
 /// </summary>
 public static void SetTextFormatLine(this TextMeshProUGUI txt, object content, string format = "{0}")
 {
  if (txt != null)
  {
   if (content != null)
   {
    string contentStr = string.Empty;

    if (content != null)
    {
     contentStr = content.ToString().Replace("\\n", "\n");
    }

    txt.text = string.Format(format, contentStr);
   }
  }
 }

 public static void SetText(Text txt, object[] arg, string format)
 {
  if (txt != null)
  {
   txt.text = string.Format(format, arg);
  }
 }

 /// <summary>
 /// Unlike the TextMeshPro overload, this one writes even when content is null, which string.Format
 /// renders as an empty argument.
 /// </summary>
 public static void SetText(this Text txt, object content, string format = "{0}")
 {
  if (txt != null)
  {
   txt.text = string.Format(format, content);
  }
 }

 /// <summary>
 /// Null content formats as an empty string rather than being skipped, so the format text alone is
 /// shown.
 /// </summary>
 public static void SetTextFormatLine(Text txt, object content, string format = "{0}")
 {
  if (txt != null)
  {
   string contentStr = string.Empty;

   if(content != null)
   {
    contentStr = content.ToString().Replace("\\n", "\n");
   }

   txt.text = string.Format(format, contentStr);
  }
 }

 public static void RandomSort(List<GameObject> list)
 {
  // The comparer returns -1, 0 or 1 at random, so the sort result is a random order of the list.
  list.Sort((o1, o2) =>
  {
   int i = UnityEngine.Random.Range(0, 3);
   return i - 1;
  });
 }

 /// <summary>
 /// An underscore goes before each capital that follows a lowercase letter or digit, and the case
 /// is left as is. For example, "HeroLevel2Up" becomes "Hero_Level2_Up".
 /// </summary>
 public static string CamelToUnderScore(this string input)
 {
  string output = System.Text.RegularExpressions.Regex.Replace(input,
   "(?<=[a-z0-9])([A-Z])", "_$0", RegexOptions.Compiled);
  return output;
 }

 /// <summary>
 /// The root is the CommonScene RectTransform.
 /// </summary>
 public static Rect GetScreenRect(RectTransform content)
 {
  return GetScreenRect(CommonScene.Instance.GetComponent<RectTransform>(), content);
 }

 /// <summary>
 /// 同構造畫面相應screen的大小&amp;position
 /// </summary>
 public static Rect GetScreenRect(RectTransform fullRectTransform, RectTransform contentRectTransform)
 {
  // The ratio of the content size to the root size. A 540-wide content in a 1080-wide root on a
  // 1920 screen gives sw 960 and x 480. The result is always centred on screen.
  float width = contentRectTransform.rect.width / fullRectTransform.rect.width;
  float height = contentRectTransform.rect.height / fullRectTransform.rect.height;

  // When content is larger than the root, the ratios exceed 1 and x and y become negative.
  var sw = Screen.width * width;
  var sh = Screen.height * height;
  float x = (Screen.width - sw) / 2;
  float y = (Screen.height - sh) / 2;

  return new Rect(x, y, sw, sh);
 }

 /// <summary>
 /// The box is centred on the pivot's world position. Its size is the rect size times
 /// uiScaleFactor. Only direct children are merged in, because iterating a Transform visits its
 /// immediate children. A null transform gives an empty Bounds at the origin.
 /// </summary>
 static Bounds CalculateBounds(RectTransform transform, float uiScaleFactor = 1f)
 {
  if (transform == null)
  {
   return new Bounds();
  }

  Bounds b = new Bounds(transform.position, new Vector3(transform.rect.width, transform.rect.height, 0f) * uiScaleFactor);

  if (transform.childCount > 0)
  {
   foreach (RectTransform child in transform)
   {
    Bounds bChild = new Bounds(child.position, new Vector3(child.rect.width, child.rect.height, 0f) * uiScaleFactor);
    b.Encapsulate(bChild);
   }
  }
  return b;
 }

 public static bool HasSkeleton(SkeletonAnimation skeletonAnimation)
 {
  return skeletonAnimation != null && skeletonAnimation.skeleton != null;
 }

 public static bool IsHighQualityDevice()
 {
  bool isHighQualityDevicve = true;
  // The device counts as high quality when DeviceService reports SystemMemory of at least 1500.
  isHighQualityDevicve = Service<DeviceService>.Instance.SystemMemory >= 1500;
  return isHighQualityDevicve;
 }

 /// <summary>
 /// Repeating the same id does nothing, so rebinding does not reload. On a new id, the old
 /// reference is released, lastId is set, and lastRefId receives the reference returned by the
 /// loader. The callback cannot write ref parameters, so only that return value updates lastRefId.
 /// </summary>
 public static void LoadImg(Image img, long id, ref long lastId, ref long lastRefId, bool isNativeSize = false)
 {
  if (img == null)
  {
   return;
  }

  if (lastId != id)
  {
   //avoid jump sprite when change sprite on same frame
   img.gameObject.SetActive(false);
   ClearSprite(ref lastId, lastRefId);
   lastId = id;
   lastRefId = AssetManager.Instance.LoadSpriteWithReference(lastId, (spr) =>
   {
    // The image may have been destroyed before the load finished. Then the callback stops and
    // nothing is touched.
    if (img == null)
    {
     return;
    }

    if (spr != null)
    {
     Utilities.SetImg(img, spr);
     if (isNativeSize)
     {
      img.SetNativeSize();
     }

     img.color = Color.white;
    }
    else
    {
     // A failed load leaves the image fully transparent instead of showing the previous sprite.
     img.color = Color.clear;
    }
    
    if (img != null)
    {
     img.gameObject.SetActive(true);
    }
   });
  }
 }

 public static void LoadSprite(SpriteRenderer sprRender, long id, ref long lastId, ref long lastRefId)
 {
  if (sprRender == null)
  {
   return;
  }

  // This follows the same id and reference handoff as LoadImg, with a SpriteRenderer as the
  // target.
  if (lastId != id)
  {
   //avoid jump sprite when change sprite on same frame
   sprRender.gameObject.SetActive(false);
   ClearSprite(ref lastId, lastRefId);
   lastId = id;
   lastRefId = AssetManager.Instance.LoadSpriteWithReference(lastId, (spr) =>
   {
    if (sprRender == null)
    {
     return;
    }

    if (spr != null)
    {
     Utilities.SetSprite(sprRender, spr);
     sprRender.color = Color.white;
    }
    else
    {
     sprRender.color = Color.clear;
    }

    if (sprRender != null)
    {
     sprRender.gameObject.SetActive(true);
    }
   });
  }
 }

 /// <summary>
 /// An id of 0 means nothing is held. Resetting it to 0 after unloading stops a second call from
 /// unloading the same sprite again. refId is not reset.
 /// </summary>
 public static void ClearSprite(ref long id, long refId)
 {
  if (id != 0)
  {
   AssetManager.Instance.UnloadSprite(id, refId);
   id = 0;
  }
 }

 public static void SetImg(Image img, Sprite spr)
 {
  if (img != null)
  {
   img.sprite = spr;
  }
 }

 public static void SetSprite(SpriteRenderer sprRender, Sprite spr)
 {
  if (sprRender != null)
  {
   sprRender.sprite = spr;
  }
 }

 /// <summary>
 /// The part after the whole number: 2.3 gives 0.3.
 /// </summary>
 public static double GetResidual(this double value)
 {
  // For negative values the floor rounds down, so -2.3 gives 0.7.
  return value - Math.Floor(value);
 }

 /// <summary>
 /// sizeDelta equals the size only when the anchors meet. With stretched anchors it is an offset,
 /// so GetWidth can then return a different value from the one set here.
 /// </summary>
 public static void SetWidth(this RectTransform rectTransform, float width)
 {
  rectTransform.sizeDelta = new Vector2(width, rectTransform.sizeDelta.y);
 }

 public static void SetHeight(this RectTransform rectTransform, float height)
 {
  rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, height);
 }

 public static float GetWidth(this RectTransform rectTransform)
 {
  return rectTransform.rect.width;
 }

 public static float GetHeight(this RectTransform rectTransform)
 {
  return rectTransform.rect.height;
 }
}
