// Stand-in for AjaxControlToolkit: ToolkitScriptManager, ConfirmButtonExtender and
// AutoCompleteExtender, with only the properties that the pages' markup sets.
// The extenders render no HTML: each emits a startup script (plain JavaScript) that
// attaches its behaviour to the target control.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// ToolkitScriptManager adds nothing to ScriptManager here, whereas the toolkit's
    /// ToolkitScriptManager can combine the toolkit's script files into fewer requests.
    /// </summary>
    public class ToolkitScriptManager : ScriptManager
    {
    }

    /// <summary>What both extenders share: finding the target and registering a startup script.</summary>
    internal static class Extender
    {
        public static string TargetClientID(Control extender, string targetControlID)
        {
            Control target = extender.NamingContainer.FindControl(targetControlID);
            if (target == null)
                throw new HttpException(string.Format("{0}: control '{1}' not found.", extender.ID, targetControlID));
            return target.ClientID;
        }

        // Through ScriptManager so the script also runs after an UpdatePanel refresh.
        public static void Register(Control extender, string key, string script)
        {
            ScriptManager.RegisterStartupScript(extender, typeof(Extender), key, script + "\n", true);
        }

        // A quoted JavaScript string.
        public static string Js(string s)
        {
            return HttpUtility.JavaScriptStringEncode(s ?? "", true);
        }
    }

    /// <summary>Asks ConfirmText before the target button posts; Cancel stops the post.</summary>
    public class ConfirmButtonExtender : Control
    {
        public string TargetControlID { get; set; }
        public string ConfirmText { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Wraps the button's own onclick (postback and validation), which runs only after OK.
            Extender.Register(this, "confirm:" + ClientID, string.Format(
@"(function (b, text) {{
    if (!b || b.confirmWrapped) return;
    b.confirmWrapped = true;
    var own = b.onclick;
    b.onclick = function (ev) {{
        if (!window.confirm(text)) return false;
        return own ? own.call(this, ev) : true;
    }};
}})(document.getElementById({0}), {1});",
                Extender.Js(Extender.TargetClientID(this, TargetControlID)), Extender.Js(ConfirmText)));
        }
    }

    /// <summary>Suggests entries for the target TextBox from a page method (ServiceMethod).</summary>
    public class AutoCompleteExtender : Control
    {
        public string TargetControlID { get; set; }
        public string ServiceMethod { get; set; }
        public bool UseContextKey { get; set; }

        /// <summary>
        /// With UseContextKey set, the script always posts an empty contextKey, unlike the
        /// toolkit's extender, which posts its ContextKey property; this stub has no such property.
        /// </summary>
        const string Library =
@"window.acxAttach = window.acxAttach || function (box, listId, url, useContextKey) {
    if (!box || box.acxAttached) return;
    box.acxAttached = true;
    box.setAttribute('autocomplete', 'off');
    var list = document.getElementById(listId), timer = null;
    if (list) list.parentNode.removeChild(list); // left by the box an UpdatePanel replaced
    list = document.createElement('ul');
    list.id = listId;
    list.className = 'autocomplete_completionListElement';
    list.style.cssText = 'position:absolute;display:none;z-index:1000;margin:0;padding:0;' +
        'list-style:none;background:#fff;border:1px solid #999;cursor:default';
    document.body.appendChild(list);
    function hide() { list.style.display = 'none'; }
    function show(items) {
        list.innerHTML = '';
        if (!items || !items.length) { hide(); return; }
        for (var i = 0; i < items.length; i++) {
            var li = document.createElement('li');
            li.appendChild(document.createTextNode(items[i]));
            li.style.padding = '1px 4px';
            list.appendChild(li);
        }
        var r = box.getBoundingClientRect();
        list.style.left = (r.left + window.pageXOffset) + 'px';
        list.style.top = (r.bottom + window.pageYOffset) + 'px';
        list.style.minWidth = r.width + 'px';
        list.style.display = 'block';
    }
    function ask() {
        var text = box.value;
        if (!text) { hide(); return; }
        var body = { prefixText: text, count: 10 };
        if (useContextKey) body.contextKey = '';
        var xhr = new XMLHttpRequest();
        xhr.open('POST', url, true);
        xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        xhr.onload = function () {
            if (xhr.status !== 200 || box.value !== text) return; // failed or outdated
            show(JSON.parse(xhr.responseText).d);
        };
        xhr.send(JSON.stringify(body));
    }
    box.addEventListener('input', function () { clearTimeout(timer); timer = setTimeout(ask, 200); });
    box.addEventListener('blur', hide);
    box.addEventListener('keydown', function (ev) { if (ev.keyCode === 27) hide(); });
    // mousedown, not click: it comes before the box loses the focus and hides the list.
    list.addEventListener('mousedown', function (ev) {
        if (ev.target.tagName !== 'LI') return;
        ev.preventDefault();
        box.value = ev.target.textContent;
        hide();
    });
};";

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            string url = Page.ResolveUrl(Page.AppRelativeVirtualPath) + "/" + ServiceMethod;
            Extender.Register(this, "autocomplete", Library);
            Extender.Register(this, "autocomplete:" + ClientID, string.Format(
                "acxAttach(document.getElementById({0}), {1}, {2}, {3});",
                Extender.Js(Extender.TargetClientID(this, TargetControlID)),
                Extender.Js(ClientID + "_completionListElem"), Extender.Js(url), UseContextKey ? "true" : "false"));
        }
    }
}
