/*
 * Builds the in-memory list of two real-money shop bundles, each with a billing code, a price and
 * the gold and lives it grants.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class ShopManager  {
	public List<ShopData> data = new List<ShopData>();

    public ShopManager() {
	}

	public void Init() { 
        ShopData shop0 = new ShopData();
        shop0.ID = "0";
        // This name matches a key in both SDK wrappers' tables, so it can be passed to Pay(name,
        // count).
        shop0.name = "超级大礼包";
        shop0.Directions = "获得10000金币\n\r15个爱心";
        shop0.BasicIco = "baoXiang";
        shop0.priceType = PriceType.Rmb;
        shop0.rmbPrice = 1;
        shop0.BllingIndex = "30000827634802";
        shop0.prideGold = 10000;
        shop0.prideLife = 15;
        data.Add(shop0);

        ShopData shop1 = new ShopData();
        shop1.ID = "1";
        shop1.name = "贺岁大礼包";
        shop1.Directions = "获得20000金币\n\r50个爱心";
        shop1.BasicIco = "baoXiang";
        shop1.priceType = PriceType.Rmb;
        shop1.rmbPrice = 2;
        shop1.BllingIndex = "30000827634803";
        shop1.prideGold = 20000;
        shop1.prideLife = 50;
        data.Add(shop1);
	}
}
