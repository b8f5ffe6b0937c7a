using UnityEngine;
using UnityEngine.UI;
using VR;

/// <summary>
/// Build scene 0 as the game holds it: the Managers object, the ads banner, the shop, and the start
/// menu with its panels and coins text wired as the Inspector wires them.
/// </summary>
public static class StartScene
{
    public static void Build()
    {
        new GameObject("Managers").AddComponent<Managers>();
        new GameObject("banner").AddComponent<ads>();

        var shop = new GameObject("PurchaseManager");
        shop.SetActive(false);
        PurchaseManager purchases = shop.AddComponent<PurchaseManager>();
        purchases.C_PRODUCTS = new[] { "coins30" };
        purchases.NC_PRODUCTS = new[] { "donator" };
        shop.SetActive(true);

        StartMenu menu = new GameObject("Canvas").AddComponent<StartMenu>();
        foreach (var field in typeof(StartMenu).GetFields())
        {
            if (field.FieldType != typeof(GameObject)) continue;
            var panel = new GameObject(field.Name);
            panel.transform.parent = menu.transform;
            field.SetValue(menu, panel);
        }
        var coins = new GameObject("coins");
        coins.transform.parent = menu.work.transform;
        menu.coins = coins.AddComponent<Text>();
    }
}
