/*
 * Pairs a star state with a new list built from the params star values.
 */
using System.Collections.Generic;

public struct SceneStarValue
{
    public SceneStarState state;
    public List<int> starValue;
	public SceneStarValue(SceneStarState _state, params int[] _starvalue)
    {
        this.state = _state;
        starValue = new List<int>(_starvalue);
    }
}
