// Activate licence: the licence's details and a note stored with the change.
$(function () {
    LAM.modalForm('#license-activate-modal', {
        load: '/AdminPanel/License/Activate',
        submit: '/AdminPanel/License/Activate',
        table: LICENSE_TABLE
    });
});
