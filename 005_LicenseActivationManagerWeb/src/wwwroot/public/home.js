// Public home page: posts the activation key to the public API and shows the returned token.
document.getElementById('activate-license-form').addEventListener('submit', async function (event) {
    event.preventDefault();
    const error = document.getElementById('activate-license-error');
    const result = document.getElementById('activate-license-result');
    error.classList.add('d-none');
    result.classList.add('d-none');

    const response = await fetch('/Api/Public/v1/License/ActivateLicense', {
        method: 'POST',
        headers: { 'Content-Type': 'application/json' },
        body: JSON.stringify({ activationKey: document.getElementById('activation-key').value })
    });
    const body = await response.json();

    if (!response.ok) {
        error.textContent = (body.errors || []).map(x => x.message).join(' ') || body.title || response.statusText;
        error.classList.remove('d-none');
        return;
    }

    document.getElementById('client-license-token').value = body.stringValue;
    document.getElementById('client-license-token-download').href =
        'data:text/plain;charset=utf-8,' + encodeURIComponent(body.stringValue);
    result.classList.remove('d-none');
});
