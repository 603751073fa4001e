/*
 * Creates the three chat controllers and registers them with the dependency container during
 * asynchronous loading. Each controller property is injectable. If nothing was injected, it
 * creates its controller from Container on first read and keeps it. LoadAsync reads those
 * properties, so creation happens there, and Load does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

public class ChatSubSystemLoaderBase : SystemLoader
{
    private ChatMsgController _ChatMsgController;

    private ChatBoxController _ChatBoxController;

    private ChatChannelController _ChatChannelController;

    [Inject]
    public virtual ChatMsgController ChatMsgController
    {
        get
        {
            // Lazy creation: the as-cast yields null if the container returns another type, and in
            // that case the next read tries to create the controller again.
            if ((_ChatMsgController == null))
            {
                _ChatMsgController = (Container.CreateInstance(typeof(ChatMsgController)) as ChatMsgController);
            }
            return _ChatMsgController;
        }
        set
        {
            _ChatMsgController = value;
        }
    }

    [Inject]
    public virtual ChatBoxController ChatBoxController
    {
        get
        {
            if ((_ChatBoxController == null))
            {
                _ChatBoxController = (Container.CreateInstance(typeof(ChatBoxController)) as ChatBoxController);
            }
            return _ChatBoxController;
        }
        set
        {
            _ChatBoxController = value;
        }
    }

    [Inject]
    public virtual ChatChannelController ChatChannelController
    {
        get
        {
            if ((_ChatChannelController == null))
            {
                _ChatChannelController = (Container.CreateInstance(typeof(ChatChannelController)) as ChatChannelController);
            }
            return _ChatChannelController;
        }
        set
        {
            _ChatChannelController = value;
        }
    }

    public override void Load()
    {
    }

    public override IEnumerator LoadAsync()
    {
        // Each yield return null hands control back to whatever steps the enumerator, which splits
        // registration into steps. Two controllers are registered after the first yield and the
        // third after the second.
        yield return null;
        Container.RegisterController<ChatMsgController>(ChatMsgController);
        Container.RegisterController<ChatBoxController>(ChatBoxController);
        yield return null;
        Container.RegisterController<ChatChannelController>(ChatChannelController);
    }
}
