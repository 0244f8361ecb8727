/*
 * Component holding inspector-assigned lists of popups, dialog face textures, music tracks, and
 * large and small versus images.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class PrefabConfig : MonoBehaviour 
{
    public List<IngamePopup> Popups;
    public List<Texture2D> DialogFaces;
    public List<MusicConfig> MusicTracks;
    public List<MonsterTextureAlternative> VersusImages;
    public List<MonsterTextureAlternative> SmallVersusImages;
}
