using LitJson;

// A handler of a NotiCenter event: it gets the data that DispatchEvent hands on.
public delegate void CallBack(JsonData data);
