// Stand-in for Unity's UI: the Image whose sprite ChooseLevel sets.
namespace UnityEngine.UI;

public class Image : Component { public Sprite sprite; }
