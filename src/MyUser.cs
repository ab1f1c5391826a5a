/*
 * The user record that loadscence keeps as JSON in PlayerPrefs.
 */
public class MyUser
{
    public int userhunhuonum;
    /// <summary>
    /// The achievement list as JSON; null until it is first saved.
    /// </summary>
    public string userTaskList;
}
