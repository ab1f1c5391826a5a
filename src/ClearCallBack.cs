// Runs when ClearNativeScore.CheckReset finds no reset to do.
public delegate void ClearCallBack();
