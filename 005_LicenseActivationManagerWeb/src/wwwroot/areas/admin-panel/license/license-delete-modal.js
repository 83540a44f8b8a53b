// Delete licence, after showing which one.
$(function () {
    LAM.modalForm('#license-delete-modal', {
        load: '/AdminPanel/License/Delete',
        submit: '/AdminPanel/License/Delete',
        table: LICENSE_TABLE
    });
});
