using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;

using uFrame.Attributes;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using System;

/// <summary>
/// Size, corner points and map position of one background image, held before the image is created.
/// </summary>
public class PreloadBackgroundData
{
    public long Id; //背景のId
    public float Width; //背景の横幅
    public float Height; //背景の縦幅
    public Vector2 TopLeft; //背景の左上点
    public Vector2 TopRight; //背景の右上点
    public Vector2 BottomLeft; //背景の左下点
    public Vector2 BottomRight;  //背景の右下点
    public Vector3 MapPos; //マップ座標
}

/// <summary>
/// One created background tile, with its corners and the column it currently shows in.
/// </summary>
public class MapBackgroundData
{
    public Vector2 TopLeft; //背景の左上点
    public Vector2 TopRight; //背景の右上点
    public Vector2 BottomLeft; //背景の左下点
    public Vector2 BottomRight;  //背景の右下点
    public GameObject MapBackground; //生成されたマップ背景
    public int Index; //マップ背景の今の表示列
    public long BGId; //背景のId
}
