using UnityEngine;

public class CalculateAngle : MonoBehaviour {

    /// <summary>
    /// Angle in degrees of the line from point from to point to, measured from the x axis. Atan
    /// keeps the result between -90 and 90. Equal x values give ±90, or NaN if y is equal too.
    /// </summary>
    public static float GetAngle(Vector3 from,Vector3 to)
    {
        Vector3 last;
        last = Vector3.zero;
        last.x = to.x;
        last.y = from.y;

        float w = to.y - last.y;

        float h = last.x - from.x;

        float tanA = w / h;

        return RadToDegree(Mathf.Atan(tanA));
        
    }
   
    public static float RadToDegree(float radian)
    {
        return radian * 180f / Mathf.PI;
    }
}
