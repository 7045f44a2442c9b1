
namespace calriVio.AndroidCore.Android.Model { public class HttpDocumentModel {} public class HttpDocumentRoot {} public class HttpThreadsEntity {} public class HttpThreadsRoot {} public class HttpSMSModel {} public class HttpPartModel {} }
