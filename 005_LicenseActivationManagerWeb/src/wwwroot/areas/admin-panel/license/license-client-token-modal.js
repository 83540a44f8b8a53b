// Client licence token of an activated licence, shown and offered for download.
$(function () {
    LAM.modalForm('#license-client-token-modal', {
        load: '/AdminPanel/License/LoadClientLicenseToken',
        onLoad: function (model, $form) {
            $form.find('.license-client-token-download').attr('href', 'data:text/plain;charset=utf-8,' + encodeURIComponent(model.stringValue));
        }
    });
});
