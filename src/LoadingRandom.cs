/*
 * On Start, spawns one randomly chosen food prefab at this object's position and rotation and adds
 * easyrotation to make it spin.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingRandom : MonoBehaviour
{
    [SerializeField] private GameObject[] foods;
    private Text randomtext;
    private void Start() {
        GameObject food = Instantiate<GameObject>(foods[Random.Range(0, foods.Length)], transform.position, transform.rotation);
        food.AddComponent<easyrotation>();
    }
}
