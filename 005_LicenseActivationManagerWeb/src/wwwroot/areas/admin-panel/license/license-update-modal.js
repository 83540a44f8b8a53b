// Update licence: key, expiry, note, features and limitations of a licence still in Created.
$(function () {
    LAM.modalForm('#license-update-modal', {
        load: '/AdminPanel/License/Update',
        submit: '/AdminPanel/License/Update',
        table: LICENSE_TABLE,
        onLoad: function (model, $form) {
            $form.find('[name="ExpirationDateTime"]').val(toDateTimeLocal(model.expirationDateTime));
            renderLicenseProduct($form, model.product, model.features, model.limitations);
        },
        beforeSubmit: skipEmptyLimitations
    });
});
