/*
 * LitJson maps a pay result into this type, and PayReturn reads only status.
 */
using System;
using UnityEngine;

[Serializable]
public class SDKReturnData 
{
    public SDKReturnData() {}

    public string orderid{ get; set; }

    public string itemid { get; set; }

    public int status {get; set;}

    public string msg { get; set; }
}
