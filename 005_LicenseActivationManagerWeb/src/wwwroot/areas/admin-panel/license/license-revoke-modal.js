// Revoke licence: the licence's details and a note stored with the change.
$(function () {
    LAM.modalForm('#license-revoke-modal', {
        load: '/AdminPanel/License/Revoke',
        submit: '/AdminPanel/License/Revoke',
        table: LICENSE_TABLE
    });
});
