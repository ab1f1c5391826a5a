/*
 * The weapon screen's UI: holds the weapon gallery.
 */
using UnityEngine;

public class WeaponUiManager : MonoBehaviour
{
    public HorizontalGalleryDemoScript horizontalGalleryDemoScript;
}
