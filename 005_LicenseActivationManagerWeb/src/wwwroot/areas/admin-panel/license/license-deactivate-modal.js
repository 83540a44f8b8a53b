// Deactivate licence: the licence's details and a note stored with the change.
$(function () {
    LAM.modalForm('#license-deactivate-modal', {
        load: '/AdminPanel/License/Deactivate',
        submit: '/AdminPanel/License/Deactivate',
        table: LICENSE_TABLE
    });
});
