// The grid's callback fix (TOLAPGridGeneric.EnableCallbackFix): the page collects the values of
// its fields for the callbacks once, when it loads; before each callback they are collected
// again, so that a callback posts the fields as they are now (the state the grid keeps in them).
// The event's target and argument are posted empty, as when the page loaded: a postback answered
// by a file (the toolbox's exports) leaves the page with them set.
(function () {
    var forms = [];
    if (typeof theForm != "undefined" && theForm) forms.push(theForm);
    if (typeof WebForm_DoCallback != "function") return;
    var doCallback = WebForm_DoCallback;
    WebForm_DoCallback = function () {
        for (var i = 0; i < forms.length; i++) {
            var f = forms[i];
            if (f.__EVENTTARGET) f.__EVENTTARGET.value = f.__EVENTARGUMENT.value = "";
            if (f.WebForm_InitCallback) { f.__theFormPostData = ""; f.WebForm_InitCallback(); }
        }
        if (typeof WebForm_InitCallback == "function" && typeof __theFormPostData != "undefined") {
            __theFormPostData = "";
            WebForm_InitCallback();
        }
        return doCallback.apply(this, arguments);
    };
})();
