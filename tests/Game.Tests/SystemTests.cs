/*
 * Checks two shared singletons: localization switches language and returns a missing key
 * unchanged, and the event bus calls each listener once, only for its own event type, and ignores
 * removal of a listener it never held.
 */
using System.Collections.Generic;
using Xunit;

public class SystemTests {
    [Fact]
    public void LocalizationServesTheSetLanguageAndShowsMissingKeys () {
        Localization.instance.SetLanguage("EN", false);
        Assert.Equal("Slot", Localization.GetText("#SlotNumber"));
        Localization.instance.SetLanguage("RU", false);
        Assert.Equal("Слот", Localization.GetText("#SlotNumber"));
        Assert.Equal("RU", Localization.instance.Lang.ToString());
        // An unknown key comes back as the key itself.
        Assert.Equal("#NoSuchKey", Localization.GetText("#NoSuchKey"));
        // Sets English back so later tests that share the singleton read English text.
        Localization.instance.SetLanguage("EN", false);
    }

    [Fact]
    public void EventBusDeliversTheExactTypeOnceAndIgnoresUnknownRemovals () {
        var heard = new List<string>();
        System.Action<EventUILoaded> onLoaded = e => heard.Add("ui");
        System.Action<EventSetLang> onLang = e => heard.Add("lang");
        // Removing a listener that was never added must not throw.
        Events.instance.RemoveListener(onLoaded);
        Events.instance.AddListener(onLoaded);
        Events.instance.AddListener(onLoaded);
        Events.instance.AddListener(onLang);
        Events.instance.Raise(new EventUILoaded());
        // The listener added twice heard the event once, and the listener for the other event type
        // heard nothing.
        Assert.Equal(new[] { "ui" }, heard);
        Events.instance.RemoveListener(onLoaded);
        Events.instance.RemoveListener(onLang);
        Events.instance.Raise(new EventUILoaded());
        // Once both listeners are removed, a second raise adds nothing.
        Assert.Single(heard);
    }
}
