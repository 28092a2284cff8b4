/*
 * Converts positions and sizes laid out for a 2048×1536 reference screen into screen Rects for
 * OnGUI drawing. Each SetGUI overload gets a scale factor from SetFactor and multiplies its
 * coordinates by it. The factor is either the current screen size or a caller-given size, divided
 * by 2048 and 1536. Overloads differ in anchoring (centred, left edge or top-left) and in whether
 * each value scales by the horizontal or the vertical factor. Their bool parameters only select an
 * overload and are never read. GetFactor returns the same factor and also stores it in
 * GlobalFactor.
 */
using UnityEngine;

public class CalOnGUI : MonoBehaviour {

    [HideInInspector]
    public Vector2 GlobalFactor;

    /// <summary>
    /// Centred square with x, y and size all scaled by the horizontal factor; e.g. on 1024×768,
    /// (1024, 768, 200) gives Rect(462, 334, 100, 100).
    /// </summary>
    public Rect SetGUI(float _x, float _y, float _size )
	{
		Vector2 factor = SetFactor();
        return new Rect(_x * factor.x - _size * factor.x / 2, _y * factor.x -  _size * factor.x / 2, _size * factor.x ,_size * factor.x );//以中心为锚点
	}
    /// <summary>
    /// Same centred square, but every value uses the vertical factor.
    /// </summary>
    public Rect SetGUI(float _x, float _y, float _size, bool useY)
    {
        Vector2 factor = SetFactor();
        return new Rect(_x * factor.y - _size * factor.y / 2, _y * factor.y - _size * factor.y / 2, _size * factor.y, _size * factor.y);//以中心为锚点
    }

    /// <summary>
    /// Left-anchored: x gets no offset and y is centred; y uses the vertical factor while the
    /// offset and both sizes use the horizontal one.
    /// </summary>
    public Rect SetGUI(float _x, float _y, float _sizeX, float _sizeY, bool nonCenter)
    {
        Vector2 factor = SetFactor();
        return new Rect(_x * factor.x , _y * factor.y  - _sizeY * factor.x / 2, _sizeX * factor.x , _sizeY * factor.x);
    }

    public Rect SetGUI(float _x , float _y  , float _sizeX , float _sizeY)
	{
		Vector2 factor = SetFactor();
        return new Rect(_x * factor.x - _sizeX * factor.x / 2, _y * factor.y - _sizeY * factor.x / 2, _sizeX * factor.x , _sizeY * factor.x );
	}

    public Rect SetGUI_Left(float _x, float _y, float _sizeX, float _sizeY)
    {
        Vector2 factor = SetFactor();
        return new Rect(_x * factor.x, _y * factor.y - _sizeY * factor.x / 2, _sizeX * factor.x, _sizeY * factor.x);
    }

	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,bool nonCenter,bool extra){
		Vector2 factor = SetFactor();
        return new Rect(_x * factor.x - _sizeX * factor.x / 2, _y * factor.y  - _sizeY * factor.y / 2, _sizeX * factor.y, _sizeY * factor.y);
	}

	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,bool nonCenter, bool extra, bool Center){
		Vector2 factor = SetFactor();
        return new Rect(_x * factor.x - _sizeX * factor.x / 2, _y * factor.x - _sizeY * factor.x / 2, _sizeX * factor.x, _sizeY * factor.x);
	}

    public Rect SetGUI(float _x, float _y, float _sizeX, float _sizeY, float _screenX, float _screenY)
    {
        Vector2 factor = SetFactor(_screenX, _screenY);
        return new Rect(_x * factor.x - _sizeX * factor.x / 2, _y * factor.y - _sizeY * factor.y / 2, _sizeX * factor.x, _sizeY * factor.x);
    }
    public Rect SetGUI(float _x, float _y, float _sizeX, float _sizeY, float _screenX, float _screenY,bool nonCenter)
    {
        Vector2 factor = SetFactor(_screenX, _screenY);
        // Top-left anchored, with every value scaled by the vertical factor of the passed screen
        // size.
        return new Rect(_x * factor.y, _y * factor.y, _sizeX * factor.y, _sizeY * factor.y);
    }

    public Rect SetGUI(float _x, float _y ,float _sizeX, float _sizeY, float _screenX, float _screenY, bool nonCenter, bool center)
    {
        Vector2 factor = SetFactor(_screenX, _screenY);
        return new Rect(_x * factor.x, _y * factor.x - _sizeY * factor.x / 2, _sizeX * factor.x, _sizeY * factor.x);
    }

    /// <summary>
    /// Uses caller-supplied dimensions instead of Screen, so a rect can be laid out for a screen
    /// size other than the current one.
    /// </summary>
    Vector2 SetFactor(float _screenX, float _screenY)
	{
		Vector2 _vFactor = Vector2.zero;
            
        _vFactor.x = _screenX / 2048;
        _vFactor.y = _screenY / 1536;

        return  _vFactor; 
	}

    Vector2 SetFactor()
    {
        Vector2 _vFactor = Vector2.zero;

        _vFactor.x = Screen.width / 2048f;
        _vFactor.y = Screen.height / 1536f;

        return _vFactor;
    }
    public Vector2 GetFactor(){
        GlobalFactor.x = Screen.width / 2048f;
        GlobalFactor.y = Screen.height / 1536f;
        return GlobalFactor;
    }
}
