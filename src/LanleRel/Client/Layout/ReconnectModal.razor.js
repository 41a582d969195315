// Drives the reconnect dialog that ReconnectModal renders: Blazor reports each state of the server
// connection on the dialog and sets the matching state class; this script opens and closes the
// dialog and wires its Retry and Resume buttons.
const dialog = document.getElementById("components-reconnect-modal");

dialog.addEventListener("components-reconnect-state-changed", event => {
    switch (event.detail.state) {
        case "show":
            dialog.showModal();
            break;
        case "hide":
            dialog.close();
            break;
        case "failed":
            // A hidden tab gets no retries from the browser, so try again once it is seen.
            document.addEventListener("visibilitychange", retryWhenVisible);
            break;
        case "rejected":
            // The server no longer knows this circuit: only a new page can continue.
            location.reload();
            break;
    }
});

document.getElementById("components-reconnect-button").addEventListener("click", retry);
document.getElementById("components-resume-button").addEventListener("click", resume);

async function retryWhenVisible() {
    if (document.visibilityState === "visible") {
        await retry();
    }
}

/** Reconnects; where the server has let the circuit go, resumes it; reloads when both fail. */
async function retry() {
    document.removeEventListener("visibilitychange", retryWhenVisible);
    try {
        if (!await Blazor.reconnect() && !await Blazor.resumeCircuit()) {
            location.reload();
        }
    } catch {
        // The server cannot be reached yet: wait for the next time the page becomes visible.
        document.addEventListener("visibilitychange", retryWhenVisible);
    }
}

/** Resumes a circuit that the server paused, and reloads when that fails. */
async function resume() {
    try {
        if (!await Blazor.resumeCircuit()) {
            location.reload();
        }
    } catch {
        location.reload();
    }
}
