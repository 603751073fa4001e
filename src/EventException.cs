/*
 * Declares two exception types that only forward an optional message to the base Exception, so
 * callers can catch listener registration errors apart from event call errors.
 */
using System;

/// <summary>
/// listener等例外
/// AddListenerTmpの複数登録、RemoveListenerの存在しない削除、RemoveListenerTmpの仮登録の削除
/// </summary>
public class ListenerException : Exception {
    public ListenerException () : base () { }

    public ListenerException (string exception) : base (exception) { }
}

/// <summary>
/// 引数不備等でイベントが呼び出せないときにスローされます
/// 適切な引数の設定などで解消します
/// </summary>
public class EventException : Exception {
    public EventException () : base () { }

    public EventException (string exception) : base (exception) { }
}
